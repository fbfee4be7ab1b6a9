/*
 * Action codes grouped by hundreds: reload, link, undo, ad acceptance and binary toggles. The 900
 * range holds cancel, quit and back.
 */
namespace Assets.Scripts.Level.Enumerations
{
    public enum LevelSceneAction
    {
        Undefined = 0,

        Reload = 100,

        AcceptReload = 101,

        LinkEnable = 200,

        LinkDisable = 201,

        Undo = 300,

        AcceptAdHint = 401,

        AcceptAdUndo = 402,

        BinaryEnable = 500,

        BinaryDisable = 501,

        Cancel = 900,

        Quit = 901,

        Back = 902
    }
}
