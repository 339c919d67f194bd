/*
 * Drives the build ring, its saving and restoring through PlayerPrefs, the snapping placement
 * preview and the staged craft data, each on a fresh island scene. Saved builds are read back by
 * building a second Island and letting the clock run.
 */
using UnityEngine;
using Xunit;

public class BuildTests : IslandTest
{
    [Fact]
    public void BuildRingMovesOnBeforeEachWriteSoSlotZeroFillsLast()
    {
        // The index moves on before each write, so nine adds fill slots 1 to 9. The tenth add
        // wraps to slot 0, which shows that the ring holds ten slots.
        for (int i = 0; i < 9; i++) s.saver.AddBuild(ItemType.BFloor, s.player.transform);
        Assert.Equal(9, s.saver.currentNum);
        Assert.Equal(ItemType.None, s.saver.builds[0].it);
        s.saver.AddBuild(ItemType.BRoof, s.player.transform);
        Assert.Equal(0, s.saver.currentNum);
        Assert.Equal(ItemType.BRoof, s.saver.builds[0].it);
    }

    [Fact]
    public void SavedBuildsLoadTenFramesAfterARestart()
    {
        s.player.transform.position = new Vector3(1, 2, 3);
        s.player.transform.rotation = Quaternion.Euler(0, 90, 0);
        s.saver.AddBuild(ItemType.BWall, s.player.transform);
        s.saver.SaveAllBuilds();
        // The first add went to slot 1. Its key joins "bd", the slot number and a field letter: t
        // for the type name, z for the position's z, b for the yaw.
        Assert.Equal("BWall", PlayerPrefs.GetString("bd1t"));
        Assert.Equal(3f, PlayerPrefs.GetFloat("bd1z"));
        Assert.Equal(90f, PlayerPrefs.GetFloat("bd1b"));
        Assert.False(PlayerPrefs.HasKey("bd0t"));

        var next = new Island();
        // After one second no wall has been loaded yet. It appears only after another 0.1 seconds.
        Island.Run(1);
        Assert.Null(GameObject.Find("BWall(Clone)"));
        Island.Run(0.1f);
        Transform wall = GameObject.Find("BWall(Clone)").transform;
        Assert.Equal(new Vector3(1, 2, 3), wall.position);
        Assert.Equal(new Vector3(0, 90, 0), wall.rotation.eulerAngles);
        Assert.Equal(1, next.saver.currentNum);
    }

    [Fact]
    public void PreviewSnapsToTheGridAndYawAndScalesByType()
    {
        s.player.transform.rotation = Quaternion.Euler(0, 100, 0);
        s.creator.target.position = new Vector3(3.1f, 0.9f, -3.1f);
        s.creator.objtype = ItemType.BWall;
        s.creator.kkkScale = 2;
        Island.Run(0.1f);
        // x and z of (3.1, -3.1) snap to (4, -4), and a yaw of 100 snaps to 90. A wall sits at
        // height 0 and a roof at height 1.
        Assert.Equal(new Vector3(4, 0, -4), s.creator.transform.position);
        Assert.Equal(90, s.creator.transform.rotation.eulerAngles.y);
        Near(new Vector3(5.44f, 5.44f, 0.544f), s.creator.transform.localScale);

        s.creator.objtype = ItemType.BRoof;
        Island.Run(0.1f);
        Assert.Equal(new Vector3(4, 1, -4), s.creator.transform.position);
        Near(new Vector3(5.4f, 0.544f, 5.4f), s.creator.transform.localScale);
    }

    [Fact]
    public void CreateObjPlacesConsumesRecordsAndRests()
    {
        s.player.transform.rotation = Quaternion.Euler(0, 100, 0);
        s.creator.target.position = new Vector3(3.1f, 0, -3.1f);
        s.creator.objtype = ItemType.BTableM;
        s.gc.LootTheItem(ItemType.BTableM);
        s.gc.LootTheItem(ItemType.BTableM);
        Island.Run(0.1f);
        s.creator.obj = (GameObject)Object.Instantiate(Resources.Load("BTableM"), new Vector3(), new Quaternion());
        s.creator.CreateObj();

        Assert.Equal(new Vector3(4, 1, -4), s.creator.obj.transform.position);
        // A table gets a fixed pitch of 270 on top of the yaw 180. Placing it uses up one of the
        // two looted tables and records height 1 in slot 1. It then hides the preview and the
        // button and resets the held type to Fists.
        Assert.Equal(new Vector3(270, 180, 0), s.creator.obj.transform.rotation.eulerAngles);
        Assert.Equal(1, s.gc.playerData.items[(int)ItemType.BTableM]);
        Assert.Equal(ItemType.BTableM, s.saver.builds[1].it);
        Assert.Equal(1, s.saver.builds[1].y);
        Assert.Equal(new Vector3(), s.creator.transform.localScale);
        Assert.Equal(new Vector3(), s.gc.btnCreator.transform.localScale);
        Assert.Equal(ItemType.Fists, s.creator.objtype);
    }

    [Fact]
    public void CraftDataIsParsedInStages()
    {
        // After 6 seconds all five recipes and their ingredient arrays exist, but results are
        // still None. By 21 seconds the results and the ingredient counts have been parsed.
        Island.Run(6);
        Assert.Equal(5, s.data.recipes.Length);
        Assert.Equal(2, s.data.recipes[3].ingredients.Length);
        Assert.Equal(ItemType.None, s.data.recipes[3].result);

        Island.Run(15);
        Assert.Equal(ItemType.BBox, s.data.recipes[3].result);
        Assert.Equal(new CraftingIngredient { type = ItemType.Stone, count = 1 }, s.data.recipes[3].ingredients[1]);
        Assert.Equal(new CraftingIngredient { type = ItemType.Stone, count = 3 }, s.data.recipes[4].ingredients[0]);
    }
}
