/*
 * Declares an empty behaviour with no fields or overridden callbacks.
 */
using OffalScriptAPI;

namespace ExodusScripts;
public class TutorialDoor : OffalBehaviour
{

}
