using BepInEx.Configuration;
using FistVR;
using HarmonyLib;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Rendering;

namespace EvroNix.InfernalDragonPrototype
{
    [BepInEx.BepInPlugin(GUID, NAME, VERSION)]
    [BepInEx.BepInDependency("nrgill28.Sodalite", "0.3.7")]
    [BepInEx.BepInDependency("deli.imguihelper", BepInEx.BepInDependency.DependencyFlags.SoftDependency)]
    [BepInEx.BepInDependency("h3vr.otherloader", BepInEx.BepInDependency.DependencyFlags.SoftDependency)]
    public partial class InfernalDragonPrototypePlugin : BepInEx.BaseUnityPlugin
    {
        static InfernalDragonPrototypePlugin()
        {
            // BasePath is the folder holding this plugin's DLL. The asset bundle is registered
            // from there.
            string assemblyLocation = Assembly.GetExecutingAssembly().Location;
            BasePath = Path.GetDirectoryName(assemblyLocation);
        }

        public InfernalDragonPrototypePlugin()
        {
        }

        void Awake()
        {
            Logger = base.Logger;

            this.LoadAssets();
        }
        private void LoadAssets()
        {
            // Applies every Harmony-annotated patch in this assembly under this ID.
            Harmony.CreateAndPatchAll(Assembly.GetExecutingAssembly(), "EvroNix.InfernalDragonPrototype");

            // Registers the "infernal_dragon" bundle found in the plugin folder.
            OtherLoader.OtherLoader.RegisterDirectLoad(BasePath, "EvroNix.InfernalDragonPrototype", "", "", "infernal_dragon", "");
        }
    }
}
