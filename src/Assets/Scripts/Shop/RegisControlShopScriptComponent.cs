using UnityEngine;

/// <summary>
/// RegisControlShopScriptComponent.cs
/// Hands the shop screen's controller to the shop parts on the same object.
/// </summary>
public class RegisControlShopScriptComponent : MonoBehaviour {
    public ControlShop shopControl;
}
