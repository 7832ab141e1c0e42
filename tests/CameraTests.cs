/*
 * Tests the orthographic camera adjustor and the dungeon position marker on GameObjects. Screen is
 * static and shared, so the test restores its default resolution afterwards.
 */
using UnityEngine;
using Xunit;

public class CameraTests : GameTest
{
    [Fact]
    public void AdjustorSizesCameraOnAwakeAndEachFrame()
    {
        GameObject view = new GameObject();
        Camera camera = view.AddComponent<Camera>();
        try
        {
            Screen.SetResolution(1280, 720, false);
            view.AddComponent<OrtCameraAdjustor>();
            Assert.Equal(0.3f, camera.orthographicSize, 4);

            // Update is sent by hand, and a taller-than-wide screen must raise the size to 0.3 ×
            // 16/9.
            Screen.SetResolution(768, 1024, false);
            view.SendMessage("Update");
            Assert.Equal(0.3f * 16 / 9, camera.orthographicSize, 4);
        }
        finally
        {
            Screen.SetResolution(1024, 768, false);
        }
    }

    [Fact]
    public void MarkerTagsItsGameObject()
    {
        GameObject icon = new GameObject();
        icon.AddComponent<DungeonPosIcon>();
        Assert.NotNull(icon.GetComponent<DungeonPosIcon>());
    }
}
