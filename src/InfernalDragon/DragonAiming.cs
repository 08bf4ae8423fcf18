/*
 * Drives a weapon's reflex sight and laser dot once per frame from LateUpdate. The reflex window
 * is turned toward a point ConvergenceDistance ahead of the muzzle, and that point's distance is
 * passed to the window's shader as _ZeroDistance. When the laser is on, a ray from the muzzle
 * finds the nearest hit outside this object's own hierarchy, and the dot is placed, turned and
 * scaled there; otherwise the dot stays hidden.
 */
using UnityEngine;

namespace InfernalDragon
{
    public partial class DragonAiming : MonoBehaviour
    {
        public Transform Muzzle, ReflexWindow, SurfaceDot;
        public float ConvergenceDistance, LaserMaxRange;
        public LayerMask HitMask;
        public bool ReflexEnabled, LaserEnabled;
        private RaycastHit[] hits;
        private MaterialPropertyBlock reflexProperties;

        public DragonAiming()
        {
            ConvergenceDistance = 50f;
            LaserMaxRange = 300f;
            // -5 has every bit set except bit 2, so all layers but layer 2 are hit.
            HitMask = -5;
            ReflexEnabled = true;
            LaserEnabled = false;
            hits = new RaycastHit[64];
        }
        public void UpdateAim()
        {
            if (Muzzle == null || ReflexWindow == null || SurfaceDot == null)
                return;

            // Reflex
            ReflexWindow.gameObject.SetActive(ReflexEnabled);
            var convergencePoint = Muzzle.position + Muzzle.forward * ConvergenceDistance;
            this.ReflexWindow.rotation = Quaternion.LookRotation(convergencePoint - this.ReflexWindow.position, base.transform.up);
            if (this.reflexProperties == null)
                this.reflexProperties = new MaterialPropertyBlock();
            this.reflexProperties.SetFloat("_ZeroDistance", Vector3.Distance(convergencePoint, this.ReflexWindow.position));
            this.ReflexWindow.GetComponent<Renderer>().SetPropertyBlock(this.reflexProperties);

            // Laser
            SurfaceDot.gameObject.SetActive(false);
            if (!LaserEnabled)
                return;
            var amount = Physics.RaycastNonAlloc(Muzzle.position, Muzzle.forward, this.hits, LaserMaxRange, HitMask, QueryTriggerInteraction.Ignore);
            var hits = this.hits;
            // A full buffer may mean hits were dropped, so the query is repeated with RaycastAll,
            // which allocates but returns every hit.
            if (amount == this.hits.Length)
            {
                hits = Physics.RaycastAll(Muzzle.position, Muzzle.forward, LaserMaxRange, HitMask, QueryTriggerInteraction.Ignore);
                amount = hits.Length;
            }

            float closest = float.MaxValue;
            var closestHit = default(RaycastHit);
            bool hit = false;
            for (var index = 0; index < amount; ++index)
            {
                var hitInfo = hits[index];
                // Hits come unordered, so the loop keeps the smallest distance; colliders under
                // this transform are skipped so the weapon's own parts never catch the dot.
                if (hitInfo.collider == null || hitInfo.collider.transform.IsChildOf(this.transform) || hitInfo.distance >= closest)
                {
                    continue;
                }

                closest = hitInfo.distance;
                closestHit = hitInfo;
                hit = true;
            }

            if (!hit)
                return;

            SurfaceDot.position = closestHit.point + closestHit.normal * 0.0008f;
            SurfaceDot.rotation = Quaternion.LookRotation(closestHit.normal);
            // Scale grows with distance: at 100 m it is 0.003 + 0.003 = 0.006, and it would reach
            // the 0.018 cap at 500 m.
            float cameraDistanceScale = Mathf.Clamp(0.003f + closest * 0.00003f, 0.003f, 0.018f);
            this.SurfaceDot.localScale = Vector3.one * cameraDistanceScale;
            SurfaceDot.gameObject.SetActive(true);
        }

        void LateUpdate()
        {
            UpdateAim();
        }
    }
}
