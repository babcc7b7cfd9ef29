/*
 * Shows a hit indicator by setting a UI element's alpha to 255 and fading it linearly to 0 in
 * scaled time. ShowHitmarker restarts the fade on each hit, and the static registry lets other
 * scripts find it by entity ID.
 */
using OffalScriptAPI;
using System;
using System.Collections.Generic;

namespace ExodusScripts
{
    [Serializable]
    public class Hitmarker : OffalBehaviour
    {
        OffalTransform _transform;
        OffalUI _ui;

        float fadeTimer = 0f;
        float fadeDuration = 0.3f;

        public bool startFade;

        public static Dictionary<int, Hitmarker> container_Hitmarker = new Dictionary<int, Hitmarker>();

        public override void ScriptUnload()
        {
            container_Hitmarker.Remove(GetEntityID());
        }

        public override void Awake()
        {
            _transform = GetComponent<OffalTransform>();
            _ui = GetComponent<OffalUI>();
            // Hidden until the first ShowHitmarker call.
            _ui.Alpha = 0;
            container_Hitmarker[GetEntityID()] = this;
        }

        public override void Update()
        {
            if (startFade)
            {
                fadeTimer += Time.deltaTime;
                if (fadeTimer >= fadeDuration)
                {
                    _ui.Alpha = 0;
                    startFade = false;
                    fadeTimer = 0f;
                }
                else
                {
                    // With the default 0.3 s duration, 0.15 s in gives alpha 127.5.
                    _ui.Alpha = 255 * (1 - (fadeTimer / fadeDuration));
                }
            }
        }

        public void ShowHitmarker()
        {
            _ui.Alpha = 255;
            StartFadeOut(0.3f);
        }

        public void StartFadeOut(float duration)
        {
            fadeDuration = duration;
            fadeTimer = 0f;
            startFade = true;
        }
    }
}
