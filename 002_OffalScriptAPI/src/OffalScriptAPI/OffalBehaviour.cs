namespace OffalScriptAPI
{
    /// <summary>
    /// The base of every script. The engine attaches scripts by class name and calls these
    /// methods; a script overrides the ones it needs.
    /// </summary>
    public class OffalBehaviour : Component
    {
        internal bool hasStarted;

        public string name
        {
            get
            {
                return new GameObject(entityID).name;
            }
        }

        public virtual void Awake() { }

        public virtual void Start() { }

        public virtual void Update() { }

        public virtual void FixedUpdate() { }

        public virtual void ScriptUnload() { }

        public virtual void OnCollide(int entity) { }

        public virtual void OnCollideStay(int entity) { }

        public virtual void OnCollideExit(int entity) { }

        public virtual void OnTriggerEnter(int entity) { }

        public virtual void OnTriggerExit(int entity) { }

        public virtual void OnMouseHover() { }

        public virtual void OnMouseHold() { }

        public virtual void OnMouseClick() { }

        public virtual void OnMouseHoverExit() { }

        public string GetSceneName()
        {
            return Scene_GetName();
        }

        /// <summary>
        /// The engine changes the scene after the frame; the scripts are unloaded then.
        /// </summary>
        public void LoadScene(string sceneName)
        {
            Scene_Load(sceneName);
        }

        public void QuitApplication()
        {
            Application_Quit();
        }

        /// <summary>
        /// Asks the renderer to prepare the models of the objects made so far.
        /// </summary>
        public void InitModels()
        {
            Renderer_InitModels();
        }
    }
}
