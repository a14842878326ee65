/*
 * Tints each vertex of a UI graphic between bottomColor and topColor by its height within the
 * graphic's vertical extent.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseMeshEffect
{
    public Color32 topColor = Color.white;
    public Color32 bottomColor = Color.black;


    public override void ModifyMesh(VertexHelper helper)
    {
        if (!IsActive() || helper.currentVertCount == 0)
        {
            return;
        }

        List<UIVertex> vertices = new List<UIVertex>();
        helper.GetUIVertexStream(vertices);


        // Scans the vertex stream for the lowest and highest y, starting from the first vertex.
        float bottomY = vertices[0].position.y;
        float topY = vertices[0].position.y;
        for (int i = 1; i < vertices.Count; i++) {
            float y = vertices[i].position.y;
            if (y > topY) {
                topY = y;
            }
            else if (y < bottomY) {
                bottomY = y;
            }
        }

        float yRange = topY - bottomY;
        UIVertex uiVertex = new UIVertex();
        for (int i = 0; i < helper.currentVertCount; i++)
        {
            helper.PopulateUIVertex(ref uiVertex, i);
            // Height is scaled into 0 to 1; with bottomY 0 and topY 20, a vertex at y 5 gets the
            // colour a quarter of the way from bottomColor to topColor.
            uiVertex.color = Color32.Lerp(bottomColor, topColor, (uiVertex.position.y - bottomY)/yRange);
            helper.SetUIVertex(uiVertex, i);
        }
    }
}
