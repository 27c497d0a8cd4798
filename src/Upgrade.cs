/*
 * Serializable upgrade data: level, icon, silicon and dark matter arrays, effect duration, chance
 * value and effect kind. Unity does not serialize the private name and description fields, so Name
 * and Description have to be set from code.
 */
using System;
using UnityEngine;

[Serializable]
public class Upgrade {

    private string name;
    private string description;
    public int level;
    public Sprite icon;
    public int[] silicon;
    public int[] darkMatter;
    public type upgradeType;

    public bool isInteractable;
    public bool isBought;
    //effetti
    public float duration;
    public float chanceValue;

    public string Name {
        get {
            return name;
        }
        set {
            name = value;
        }
    }

    public string Description {
        get {
            return description;
        }
        set {
            description = value;
        }
    }

    //tipi di effetti disponibili negli upgrades
    public enum type {
        ShieldUpgrade,
        ParticleEMPUpgrade,
        FlashAttackUpgrade,
        FortuneUpgrade,
        MagnetUpgrade,
        InverterUpgrade
    }
}
