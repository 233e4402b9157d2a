/*
 * Runs the Gamestrap mesh effects on a small square, then drives drag, press and hover widgets
 * with direct pointer calls. Apply builds six white vertices forming two triangles of a 10 by 10
 * square. It runs only the given effect's ModifyMesh on a VertexHelper and reads the stream back
 * into the same list. Effects pile up on one GameObject, but each Apply call uses just the effect
 * passed to it.
 */
using System.Collections.Generic;
using ExitGames.UtilityScripts;
using Gamestrap;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// J33: the Gamestrap mesh effects and the pointer-driven widgets on the stand-in UI.
public class UITests
{
    static List<UIVertex> Apply(BaseMeshEffect effect)
    {
        List<UIVertex> quad = new List<UIVertex>();
        // The triangles are (0,0),(0,10),(10,10) and (10,10),(10,0),(0,0).
        foreach (Vector3 p in new[] { new Vector3(0, 0, 0), new Vector3(0, 10, 0), new Vector3(10, 10, 0), new Vector3(10, 10, 0), new Vector3(10, 0, 0), new Vector3(0, 0, 0) })
        {
            quad.Add(new UIVertex { position = p, color = Color.white });
        }
        VertexHelper vh = new VertexHelper();
        vh.AddUIVertexTriangleStream(quad);
        effect.ModifyMesh(vh);
        vh.GetUIVertexStream(quad);
        return quad;
    }

    [Fact]
    public void J33_EffectsChangeTheQuadAndWidgetsFollowThePointer()
    {
        Engine.Reset();
        GameObject go = new GameObject("Panel", typeof(Image), typeof(ScrollRect));
        GradientEffect gradient = go.AddComponent<GradientEffect>();
        gradient.top = Color.red;
        gradient.bottom = Color.blue;
        List<UIVertex> v = Apply(gradient);
        // The vertex at y 0 takes the bottom colour (blue), and the one at y 10 takes the top
        // colour (red).
        Assert.Equal(new Color32(0, 0, 255, 255), v[0].color);
        Assert.Equal(new Color32(255, 0, 0, 255), v[1].color);
        // Two quads, as a text has: the highest vertex (the first) takes top, the lowest (the last) bottom.
        v = new List<UIVertex>();
        foreach (float y in new[] { 20f, 20, 10, 10, 10, 20, 0, 10, 10, 10, 0, 0 })
        {
            v.Add(new UIVertex { position = new Vector3(0, y, 0), color = Color.white });
        }
        gradient.ModifyVerticesWrapper(v);
        Assert.Equal(new Color32(255, 0, 0, 255), v[0].color);
        Assert.Equal(new Color32(0, 0, 255, 255), v[11].color);

        v = Apply(go.AddComponent<MirrorEffect>());
        Assert.Equal(12, v.Count);
        // Mirroring doubles the six vertices: the first six come back flipped, with y 10 becoming
        // -10, and the next six keep their heights.
        Assert.Equal(-10f, v[1].position.y);
        Assert.Equal(10f, v[7].position.y);

        RadialGradientEffect radial = go.AddComponent<RadialGradientEffect>();
        radial.centerColor = Color.black;
        radial.radius = 20;
        v = Apply(radial);
        Assert.Equal(0, v[0].color.r);
        // The origin vertex takes the black centre, while the vertex 10 out along a radius of 20
        // is halfway, giving 255 × 0.5 ≈ 128 red.
        Assert.Equal(128, v[1].color.r);

        v = Apply(go.AddComponent<ShadowEffect>());
        Assert.Equal(12, v.Count);
        // The shadow copy comes first, moved by (1, -1), and the original follows from index 6.
        Assert.Equal(new Vector3(1, -1, 0), v[0].position);
        Assert.Equal(new Vector3(0, 0, 0), v[6].position);

        gradient.enabled = false;
        // A disabled effect leaves the colours white.
        Assert.Equal(new Color32(255, 255, 255, 255), Apply(gradient)[0].color);

        GameObject window = new GameObject("Window");
        DragWindow drag = go.AddComponent<DragWindow>();
        go.AddComponent<EventTrigger>();
        drag.Window = window;
        GameObject button = new GameObject("Button", typeof(Text));
        button.transform.SetParent(go.transform);
        ButtonInsideScrollList inside = button.AddComponent<ButtonInsideScrollList>();
        TextButtonTransition hover = button.AddComponent<TextButtonTransition>();
        Engine.Frame();
        go.GetComponent<EventTrigger>().OnDrag(new PointerEventData(null) { delta = new Vector2(3, 4) });
        // The drag delta (3, 4) moves the window from the origin by exactly that much.
        Assert.Equal(new Vector3(3, 4, 0), window.transform.position);

        ((IPointerDownHandler)inside).OnPointerDown(null);
        // Pressing the child button turns the parent's ScrollRect off until release.
        Assert.False(go.GetComponent<ScrollRect>().enabled);
        ((IPointerUpHandler)inside).OnPointerUp(null);
        Assert.True(go.GetComponent<ScrollRect>().enabled);

        hover.OnPointerEnter(null);
        // Hover turns the text black, and leaving restores white.
        Assert.Equal(Color.black, button.GetComponent<Text>().color);
        hover.OnPointerExit(null);
        Assert.Equal(Color.white, button.GetComponent<Text>().color);
    }
}
