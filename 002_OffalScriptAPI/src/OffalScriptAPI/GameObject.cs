/*
 * Wraps an entity ID and forwards name, tag, lookup, player and gun-camera queries to Entity_*
 * calls; nothing is cached, so each read asks the engine again.
 */
namespace OffalScriptAPI
{
    /// <summary>
    /// A handle to an entity by its ID; 0 means no entity.
    /// </summary>
    public class GameObject : Component
    {
        public GameObject(int entityID)
        {
            this.entityID = entityID;
        }

        public static GameObject Find(string name)
        {
            // Never returns null: the ID from Entity_Find is wrapped as it comes, so a caller
            // tests the ID, not the reference.
            return new GameObject(Entity_Find(name));
        }

        public string name
        {
            get
            {
                return Entity_GetName(entityID);
            }
            set
            {
                Entity_SetName(entityID, value);
            }
        }

        public string tag
        {
            get
            {
                return Entity_GetTag(entityID);
            }
        }

        public GameObject GetPlayer()
        {
            // Uses no state of this instance, so the result depends only on Entity_GetPlayer.
            return new GameObject(Entity_GetPlayer());
        }

        public GameObject GetGunCamera()
        {
            return new GameObject(Entity_GetGunCamera());
        }
    }
}
