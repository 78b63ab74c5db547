/*
 * Static bullet and medic-kit counters mirrored into the PlayerPrefs keys "bulletUsed" and
 * "kitUsed".
 */
#pragma warning disable 531, 1634, 1695, 1701, 1702

using System;
using UnityEngine;

public static class SaveManagerJS {
    [NonSerialized]
    public static int bullets = 0;
    [NonSerialized]
    public static int medic_kit = 2;
    
    public static void CreateData() {
        PlayerPrefs.SetInt("bulletUsed", 0);
        PlayerPrefs.SetInt("kitUsed", 0);
    }
    
    public static void LoadData() {
        bullets = Sniper.bulletUsed;
        PlayerPrefs.SetInt("bulletUsed", bullets);
    }
    
    public static int GetMedic_kit() {
        return medic_kit;
    }
    
    public static void Modify_Medic_kit_By(int modifyBy) {
        medic_kit += modifyBy;
        Debug.Log("medic_kit" + medic_kit);
        // Stores the running kit count under "kitUsed" and flushes PlayerPrefs to disk.
        PlayerPrefs.SetInt("kitUsed", medic_kit);
        PlayerPrefs.Save();
    }
}
