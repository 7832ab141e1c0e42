using System;
using UnityEngine;

// Plays Unity's part: sets the screen, wakes the game and a camera, runs one frame, sends the
// card-list and item-list requests to the server stand-in, then tears everything down.
class Program
{
    static void Main()
    {
        Screen.SetResolution(1280, 720, false);
        GameObject game = new GameObject();
        game.AddComponent<GameMain>();
        GameObject view = new GameObject();
        Camera camera = view.AddComponent<Camera>();
        view.AddComponent<OrtCameraAdjustor>();
        view.SendMessage("Update");
        Console.WriteLine("camera size: " + camera.orthographicSize);
        CardListMgr.Instance.Send_RequireCardList();
        ItemMgr.Instance.Send_RequireItemList();
        UnityEngine.Object.Destroy(view);
        UnityEngine.Object.Destroy(game);
    }
}
