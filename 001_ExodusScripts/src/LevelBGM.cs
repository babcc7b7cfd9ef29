/*
 * Holds a level's music source in a static table keyed by entity ID, filled on Awake and emptied
 * on ScriptUnload, so other scripts can start it with PlayBGM or drop its volume to 0.3.
 */
using System.Collections.Generic;
using OffalScriptAPI;

namespace ExodusScripts
{
    public class LevelBGM : OffalBehaviour
    {
        public static Dictionary<int, LevelBGM> container_LevelBGM = new Dictionary<int, LevelBGM>();

        private OffalAudioSource _audioSource;

        public override void ScriptUnload() 
        {
            container_LevelBGM.Remove(GetEntityID());
        }

        public override void Awake() 
        {
            container_LevelBGM[GetEntityID()] = this;
            _audioSource = GetComponent<OffalAudioSource>();
        }

        public void PlayBGM() 
        {
            _audioSource.Play();
        }

        public void LowerVol()
        {
            _audioSource.Volume = 0.3f;
        }
    }
}
