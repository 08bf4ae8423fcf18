/*
 * Drives the mod's types without the game. It wakes the plugin and prints the bundle paths
 * OtherLoader holds afterwards. It then builds a muzzle, a reflex window, a surface dot and a row
 * of sphere colliders along +z, and runs one LateUpdate of DragonAiming. Last, it sets a
 * magazine's capacity from args[0] and wakes it. Every further argument is a target distance in
 * metres, and all results go to the console for the tests to read.
 */
using EvroNix.InfernalDragonPrototype;
using FistVR;
using InfernalDragon;
using System;
using UnityEngine;

namespace Example
{
    // Plays the host: the loader, then the game with the bundle's gun and magazine.
    public static class Program
    {
        public static void Main(string[] args)
        {
            // SendMessage reflects over every component on the object, so Awake runs on the
            // plugin, and the Transform, which has no Awake, is passed over.
            new GameObject().AddComponent<InfernalDragonPrototypePlugin>().gameObject.SendMessage("Awake");
            Console.WriteLine("bundles: " + string.Join(", ", OtherLoader.OtherLoader.BundlePaths));

            // The laser meets the gun's own collider first.
            var aiming = new GameObject().AddComponent<DragonAiming>();
            var ownCollider = new GameObject().AddComponent<Collider>().transform;
            // The muzzle is the aiming object's own transform, whose stub rotation faces +z, so
            // every target below lies straight ahead; parenting makes IsChildOf(Muzzle) true for
            // the collider at z = 1.
            ownCollider.parent = aiming.Muzzle = aiming.transform;
            ownCollider.position = new Vector3(0, 0, 1);
            var window = new GameObject().AddComponent<Renderer>();
            (aiming.ReflexWindow = window.transform).position = new Vector3(0, 0.03f, -0.4f);
            var dot = aiming.SurfaceDot = new GameObject().transform;
            aiming.LaserEnabled = true;
            // args[1..] throws when args is empty; Physics keeps colliders in a static list, so
            // those made by earlier calls of Main are still hit here.
            foreach (var distance in args[1..])
                new GameObject().AddComponent<Collider>().transform.position = new Vector3(0, 0, float.Parse(distance));
            aiming.gameObject.SendMessage("LateUpdate");
            // The indexer throws if LateUpdate set no property block or gave it no _ZeroDistance
            // entry.
            Console.WriteLine("reflex zero distance: " + window.propertyBlock["_ZeroDistance"]);
            Console.WriteLine(dot.gameObject.activeSelf ? $"dot at {dot.position.z} m, scale {dot.localScale.x}" : "no dot");

            // The stub table starts empty, so without this entry a Rifle lookup throws
            // KeyNotFoundException.
            AM.DefaultRoundClasses[FireArmRoundType.Rifle] = FireArmRoundClass.Tracer;
            var magazine = new GameObject().AddComponent<DragonMagazineAmmo>();
            magazine.RoundType = FireArmRoundType.Rifle;
            magazine.m_capacity = int.Parse(args[0]);
            magazine.gameObject.SendMessage("Awake");
            Console.WriteLine("loading pattern: " + string.Join(", ", magazine.DefaultLoadingPattern.Classes));
        }
    }
}
