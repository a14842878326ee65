/*
 * Clones a prefab under a parent at a given local position with unit scale; parenting with
 * worldPositionStays false keeps those local values.
 */
using UnityEngine;

public static class HelperClass
{
    public static GameObject GetCloneObj(GameObject prefab,Vector3 pos,Transform parent)
    {
        GameObject go = Object.Instantiate(prefab);
        go.transform.localPosition = pos;
        go.transform.localScale = new Vector3(1, 1, 1);
        go.transform.SetParent(parent, false);
        return go;
    }
}
