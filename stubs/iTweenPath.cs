// Replacement for the iTween asset's path component (not iTween itself): a named list of nodes that
// MoveTo's "path" passes through in order.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();

    /// <summary>The nodes of the live path with that name; null when there is none.</summary>
    public static Vector3[] GetPath(string requestedName)
    {
        return FindObjectsOfType<iTweenPath>().FirstOrDefault(p => p.pathName == requestedName)?.nodes.ToArray();
    }
}
