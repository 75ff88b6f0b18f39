/*
 * Asset, creatable from the editor's Create menu, holding a gradient, a texture width and two
 * flags.
 */
using UnityEngine;

[CreateAssetMenu]
public class RampAsset : ScriptableObject
{
    public bool up;
    public Gradient gradient = new();
    /// <summary>
    /// テクスチャの横幅
    /// </summary>
    public int size = 16; // textureの横幅
    public bool overwriteExisting = true;
}
