/*
 * Runs five display scripts through scripted frames: a glow whose own material alpha fades with
 * distance and breathes with a sine, and warning scales growing linearly to a target. It also
 * covers a sector fan mesh, a board copying the camera rotation on a frame cadence, and a viewport
 * camera sized from two markers. Each test builds objects with Make, advances time with Frames or
 * PlayerLoop.RunFrame and then checks fields, transforms or mesh data.
 */
using UnityEngine;
using Xunit;

public class EngineScriptTests : Scene
{
    [Fact]
    public void GlowFadesWithGroundDistanceAndPulses()
    {
        Make<AppStart>("AppStart");
        Camera.main.transform.position = new Vector3(0, 30, 0);
        Mesh mesh = new Mesh { vertices = new[] { new Vector3(-2, -1, 0), new Vector3(2, 1, 0) } };
        Material shared = new Material(Shader.Find("Particles/Additive"));
        shared.SetColor("_TintColor", new Color(1, 1, 1, 0.5f));
        GlowBlink glow = Make<GlowBlink>("glow", g =>
        {
            g.gameObject.AddComponent<MeshFilter>().mesh = mesh;
            g.gameObject.AddComponent<MeshRenderer>().sharedMaterial = shared;
            g.transform.position = new Vector3(12, 0, 0);
            g.m_breathScale = 2f;
        });
        Frames(4);
        // (12 - 2) / 20 = 0.5, so the fade factor is 0.5 and the alpha is 0.25 times the breath
        // term, which swings by 20% around 1.
        float expected = 0.5f * (1 - (12f - 2f) / 20f) * (1 + Mathf.Sin(2f * Time.realtimeSinceStartup) * 0.2f);
        Assert.Equal(expected, glow.m_glowMat.GetColor("_TintColor").a, 4);
        // The shared material keeps 0.5 because the glow writes its alpha into m_glowMat only.
        Assert.Equal(0.5f, shared.GetColor("_TintColor").a);

        // At distance 23, (23 - 2) / 20 = 1.05 would make the fade factor negative, so the alpha
        // is held at 0.
        glow.transform.position = new Vector3(0, 0, 23);
        Frames(1);
        Assert.Equal(0f, glow.m_glowMat.GetColor("_TintColor").a);
        // At distance 1 the term (1 - 2) / 20 is negative, so the factor stays at 1 and only the
        // breath term remains.
        glow.transform.position = new Vector3(1, 0, 0);
        Frames(1);
        Assert.Equal(0.5f * (1 + Mathf.Sin(2f * Time.realtimeSinceStartup) * 0.2f), glow.m_glowMat.GetColor("_TintColor").a, 4);
    }

    [Fact]
    public void WarningGrowsLinearlyToItsTarget()
    {
        WarningScale both = Make<WarningScale>("both", w => { w.m_duration = 2f; w.m_targetXScale = 4f; w.m_targetZScale = 8f; });
        WarningScale onlyX = Make<WarningScale>("x", w => { w.m_duration = 2f; w.m_targetXScale = 4f; w.m_onlyX = true; });
        Frames(1);
        float start = Time.realtimeSinceStartup;
        PlayerLoop.RunFrame(0.5f);
        // Half a second of a 2 s growth is a quarter of the way: 4 × 0.25 = 1 on X and 8 × 0.25 =
        // 2 on Z, while Y is untouched.
        Assert.Equal(new Vector3(1f, 1f, 2f), both.transform.localScale);
        Assert.Equal(new Vector3(1f, 1f, 1f), onlyX.transform.localScale);
        PlayerLoop.RunFrame(3f);
        // A 3 s frame overshoots the duration, and the scale stops at the target.
        Assert.Equal(new Vector3(4f, 1f, 8f), both.transform.localScale);
        Assert.True(Time.realtimeSinceStartup - start > 2f);
    }

    [Fact]
    public void SectorBuildsTheFanMesh()
    {
        WarningSector sector = Make<WarningSector>("sector", s => new GameObject("mesh").transform.parent = s.transform);
        sector.transform.Find("mesh").gameObject.AddComponent<MeshFilter>();
        sector.m_filter = sector.GetComponentInChildren<MeshFilter>();

        sector.SetSector(2f, 30f);
        Mesh narrow = sector.m_filter.mesh;
        Assert.Equal(6, narrow.vertexCount);
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, narrow.triangles);
        // -1.1547 is -2 × tan 30°, with z at the radius 2.
        Assert.Equal(-1.1547f, narrow.vertices[1].x, 3);
        Assert.Equal(2f, narrow.vertices[1].z);
        Assert.Equal(new Vector2(0.5f, 1f), narrow.uv[2]);

        sector.radius = 2f; sector.angle = 90f; sector.update = true;
        Frames(2);
        Assert.Equal(9, sector.m_filter.mesh.vertexCount);
        Assert.False(sector.update);
        sector.SetSector(2f, 400f);
        Mesh full = sector.m_filter.mesh;
        // Vertex counts grow with the angle: 6 at 30°, 9 at 90° and 15 at 400°, where the fan
        // reaches straight behind at (0, 0, -2).
        Assert.Equal(15, full.vertexCount);
        Assert.True(new Vector3(0, 0, -2) == full.vertices[10]);
        Assert.Equal(new Vector2(1f, 0f), full.uv[13]);
    }

    [Fact]
    public void BoardCopiesTheCameraRotationEverySixthFrame()
    {
        Make<AppStart>("AppStart");
        Camera cam = Camera.main;
        CameraBoard board = Make<CameraBoard>("board");
        Frames(1);
        cam.transform.localRotation = Quaternion.Euler(30, 45, 0);
        Frames(4);
        Assert.Equal(Quaternion.identity, board.transform.localRotation);
        // Counting the first frame, this is the sixth frame in all, so the copy happens now; the
        // next copy comes on the sixth frame after it.
        Frames(1);
        Assert.Equal(cam.transform.localRotation, board.transform.localRotation);
        cam.transform.localRotation = Quaternion.Euler(0, 90, 0);
        Frames(5);
        Assert.NotEqual(cam.transform.localRotation, board.transform.localRotation);
        Frames(1);
        Assert.Equal(cam.transform.localRotation, board.transform.localRotation);
    }

    [Fact]
    public void ViewportFollowsItsMarkers()
    {
        Screen.width = 1000; Screen.height = 800;
        Make<AppStart>("AppStart");
        Camera source = Camera.main;
        source.orthographic = true;
        source.orthographicSize = 4f;
        Transform topLeft = new GameObject("tl").transform, bottomRight = new GameObject("br").transform;
        topLeft.position = new Vector3(-4f, 2f, 10f);
        bottomRight.position = new Vector3(-2f, -2f, 10f);
        UIViewport viewport = Make<UIViewport>("viewport", v => { v.topLeft = topLeft; v.bottomRight = bottomRight; v.fullSize = 2f; });
        // An ortho size of 4 on a 1000 × 800 screen spans 10 × 8 units. Centred on the origin, x
        // -4..-2 maps to 0.1..0.3 and y -2..2 maps to 0.25..0.75. The size 1 is fullSize 2 times
        // the rect height 0.5.
        Frames(1);
        Camera cam = viewport.GetComponent<Camera>();
        Assert.Same(source, viewport.sourceCamera);
        Assert.Equal(0.1f, cam.rect.x, 4);
        Assert.Equal(0.25f, cam.rect.y, 4);
        Assert.Equal(0.2f, cam.rect.width, 4);
        Assert.Equal(0.5f, cam.rect.height, 4);
        Assert.Equal(1f, cam.orthographicSize, 4);
    }
}
