/*
 * Enumerates two client script languages, JavaScript and VBScript, as selectable values.
 */
namespace Infragistics.UltraChart.Render.ActiveImage {
    public enum ScriptLanguage {
        JavaScript,
        VBScript
    }
}
