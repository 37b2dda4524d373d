// Stand-in for the game, Everest and its On.* hooks: only the members the mod uses; Program does the game's part.
using System;
using Celeste.Mod.NoDemo;

namespace Celeste.Mod
{
    public abstract class EverestModule
    {
        public abstract void Load();
        public abstract void Unload();
    }
}

namespace Celeste
{
    public record Level(Session Session);
    public record Session(MapData MapData);
    public record MapData(AreaData Data);
    public record AreaData(string Name);

    public class LevelLoader
    {
        public Level Level;
        /// <summary>
        /// Only calls the hook, if one is set, and hands it an orig that does nothing, unlike the
        /// game, whose own method starts the level.
        /// </summary>
        public void StartLevel() => On.Celeste.LevelLoader.StartLevel?.Invoke(_ => { }, this);
    }

    public class Player
    {
        public bool Ducking, CanUnDuck;
        /// <summary>
        /// The orig passed here is empty too, so the game's own dash start never runs.
        /// </summary>
        public void DashBegin() => On.Celeste.Player.DashBegin?.Invoke(_ => { }, this);
    }

    public static class Input
    {
        public static Axis MoveY = new();
        public class Axis
        {
            public int Value;
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            var module = new NoDemoModule();
            module.Load();
            new LevelLoader { Level = new(new(new(new(args[0])))) }.StartLevel();
            Input.MoveY.Value = int.Parse(args[1]);
            var player = new Player { Ducking = true, CanUnDuck = args.Length < 3 };
            player.DashBegin();
            Console.WriteLine($"Ducking: {player.Ducking}");
            module.Unload();
        }
    }
}

namespace On.Celeste
{
    public static class LevelLoader
    {
        public delegate void orig_StartLevel(global::Celeste.LevelLoader self);
        public static Action<orig_StartLevel, global::Celeste.LevelLoader> StartLevel;
    }

    public static class Player
    {
        public delegate void orig_DashBegin(global::Celeste.Player self);
        public static Action<orig_DashBegin, global::Celeste.Player> DashBegin;
    }
}
