/*
 * Draws editor gizmo lines through this object's child transforms in hierarchy order.
 */
using UnityEngine;

public class PathShow : MonoBehaviour {
    public Transform[] AllPaths;
    public Color Cgizmoz;
    void OnDrawGizmos()
    {
        AllPaths = transform.GetComponentsInChildren<Transform>();
        for (int i = 0; i < AllPaths.Length; i++)
        {
            // Index 0 is this transform itself, so the lines start at child 1, linking 1 to 2, 2
            // to 3, and so on.
            if (i > 1 && AllPaths[i] != transform)
            {
                Gizmos.DrawLine(AllPaths[i - 1].position, AllPaths[i].position);
            }
        }
    }
}
