/*
 * Builds a disabled water object whose mesh spans local y from -1 to 0, adds WaterTrigger and then
 * enables it, after which the object is on WaterLayer. Trigger messages come from a Player-tagged
 * collider under a PlayerController: entering sets IsInWater and the surface height, leaving
 * clears it, and an untagged collider is ignored.
 */
using UnityEngine;
using Xunit;

public class WaterTriggerTests : Scene
{
    [Fact]
    public void PlayersEnterAndLeaveWaterAtTheSurfaceHeight()
    {
        GameObject water = new GameObject("Lake");
        // The object stays inactive until the mesh and renderer are in place, so whatever
        // WaterTrigger does on activation sees them.
        water.SetActive(false);
        water.transform.position = new Vector3(0, 2, 0);
        water.AddComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new[] { new Vector3(-5, -1, -5), new Vector3(5, 0, 5) } };
        water.AddComponent<MeshRenderer>();
        water.AddComponent<WaterTrigger>();
        water.SetActive(true);
        Assert.Equal(LayerMask.NameToLayer("WaterLayer"), water.layer);

        PlayerController pc = Make<PlayerController>("Player");
        GameObject body = new GameObject("body") { tag = "Player" };
        body.transform.parent = pc.transform;
        Collider collider = body.AddComponent<CapsuleCollider>();
        // The collider belongs to a child of the player, so the trigger has to reach the
        // PlayerController through the parent.
        water.SendMessage("OnTriggerEnter", collider);
        Assert.True(pc.IsInWater);
        // 1.5 lies midway between the mesh's lowest world y, 2 - 1 = 1, and its highest, 2 + 0 =
        // 2.
        Assert.Equal(1.5f, pc.GetWaterHeight());
        water.SendMessage("OnTriggerExit", collider);
        Assert.False(pc.IsInWater);

        body.tag = "Untagged";
        water.SendMessage("OnTriggerEnter", collider);
        Assert.False(pc.IsInWater);
    }
}
