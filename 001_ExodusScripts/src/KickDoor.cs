/*
 * Breaks a door once when hit. It starts the music of the first registered LevelBGM, scatters 20
 * pooled "DoorParts" around the hit point with an outward shove, and destroys its own behaviour.
 * Instances sit in a static table keyed by entity ID, filled on Awake and emptied on ScriptUnload,
 * and ReturnParts hands a part back to ObjectPool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OffalScriptAPI;

namespace ExodusScripts
{
    public class KickDoor : OffalBehaviour
    {
        /// <summary>
        /// Static registry keyed by entity ID, so other scripts can reach a door's KickDoor from
        /// its entity.
        /// </summary>
        public static Dictionary<int, KickDoor> container_KickDoor = new Dictionary<int, KickDoor>();
        private List<KickDoor> preventShotgunList = new List<KickDoor>();

        public override void ScriptUnload()
        {
            container_KickDoor.Remove(GetEntityID());
        }

        public override void Awake()
        {
            container_KickDoor[GetEntityID()] = this;
        }

        public void BreakDoor(Vector3 hitPoint)
        {
            // The list only ever holds this instance, so after the first call any later call on
            // the same door returns early.
            if (preventShotgunList.Contains(this))
            {
                return;
            }

            preventShotgunList.Add(this);
            // Uses whichever entry the dictionary yields first; First throws if no LevelBGM has
            // registered yet.
            LevelBGM.container_LevelBGM[LevelBGM.container_LevelBGM.First().Key].PlayBGM();
            SpawnParts(20, hitPoint);
            Destroy(this);
        }

        private void SpawnParts(int gibAmt, Vector3 hitPoint)
        {
            for (int i = 0; i < gibAmt; ++i)
            {
                GameObject part = ObjectPool.Instance.GetObject(hitPoint, "DoorParts");
                OffalTransform transform = part.GetComponent<OffalTransform>();
                OffalBoxCollider collider = part.GetComponent<OffalBoxCollider>();

                if (transform != null)
                {
                    // Each part gets a random horizontal angle, a distance of 3 to 7 units and a
                    // height of up to 8 up or down; for example, angle 0 and x = 5 place it at
                    // hitPoint + (5, y, 0).
                    float rand = OffalRandom.Range(0f, 360f) * Mathf.Deg2Rad;
                    float x = OffalRandom.Range(3f, 7f);
                    float z = 8;
                    Vector3 force = new Vector3(Mathf.Cos(rand) * x, OffalRandom.Range(-z, z), Mathf.Sin(rand) * x);
                    transform.position = hitPoint + force;
                }

                if (collider != null)
                {
                    collider.gravity = 6.0f;

                    Vector3 hitPointDirection = (transform.position - hitPoint).Normalized;
                    float randForce = OffalRandom.Range(80000f, 100000f);
                    collider.AddForce(hitPointDirection * randForce);
                }
            }
        }

        public void ReturnParts(GameObject part)
        {
            ObjectPool.Instance.ReturnObject(part);
        }
    }
}
