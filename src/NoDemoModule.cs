using System;
using System.Linq;

namespace Celeste.Mod.NoDemo
{
    public class NoDemoModule : EverestModule
    {
        public static NoDemoModule Instance;
        private string currentMapName;

        /// <summary>
        /// Compares only the last '/' segment of the map name.
        /// </summary>
        public bool CurrentMapIsNoDemo => currentMapName.Split('/').Last() == "samBdayZucchini";

        public NoDemoModule()
        {
            Instance = this;
        }

        public override void Load()
        {
            On.Celeste.LevelLoader.StartLevel += NoDemoStartLevel;
            On.Celeste.Player.DashBegin += RemoveDemoDash;
        }

        public override void Unload()
        {
            On.Celeste.LevelLoader.StartLevel -= NoDemoStartLevel;
            On.Celeste.Player.DashBegin -= RemoveDemoDash;
        }

        private void NoDemoStartLevel(On.Celeste.LevelLoader.orig_StartLevel orig, LevelLoader self)
        {
            // Stored before orig so the dash hook sees the map that is loading.
            currentMapName = self.Level.Session.MapData.Data.Name;
            orig(self);
        }

        private void RemoveDemoDash(On.Celeste.Player.orig_DashBegin orig, Player self)
        {
            orig(self);
            // Runs after orig so the vanilla dash setup happens first; crouch is then cleared
            // unless down is held (MoveY > 0) or there is no room to stand, which blocks the crouched dash on this map.
            if (CurrentMapIsNoDemo && !(Input.MoveY.Value > 0) && self.CanUnDuck)
                self.Ducking = false;
        }
    }
}
