/*
 * Asset holding the available head and tail skins as two lists.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class SkinList : ScriptableObject
{
    public List<SkinItem> headList;
    public List<SkinItem> tailList;
}
