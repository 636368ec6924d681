// The start: builds the main scene and plays it by typed commands from standard input.
// Option: the title controller, StartGame (default), ReStartGame or ReTry.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        string controller = args.Length > 0 ? args[0] : "StartGame";
        MainScene.Build(controller);
        CommandPlayer.Play(Console.In, Console.Out);
    }
}
