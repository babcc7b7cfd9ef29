/*
 * Writes a fixed line to the console on every frame update.
 */
using System;
using OffalScriptAPI;

namespace ExodusScripts;
public class Target : OffalBehaviour
{
    public override void Update()
    {
        Console.WriteLine("Lol");
    }
}
