using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The weapons that the shop sells, as the Inspector lists them.
/// </summary>
public class WeaponManager : MonoBehaviour
{
    public static WeaponManager Instance;
    public List<WeaponItem> weapons = new List<WeaponItem>();

    void Awake()
    {
        Instance = this;
    }
}

[Serializable]
public class WeaponItem
{
    /// <summary>
    /// The store's product id; a weapon with no id or no price is not sold for money.
    /// </summary>
    public string productId = string.Empty;
    public float uPrice = 0;
}
