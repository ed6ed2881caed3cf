/*
 * Holds process-wide paths. Assigning the application data folder also derives the
 * highlighting-rules folder beneath it, and that folder has no setter of its own.
 */
namespace Telvizo.DalteTro.LogViewer
{
    public class Settings
    {

        static string applicationDataSavePath = "";

        public static string ApplicationDataSavePath
        {
            get { return applicationDataSavePath; }
            set {
                applicationDataSavePath = value;
                savePathForHighlightingRules = applicationDataSavePath + "\\highligthing";  }
        }

        /// <summary>
        /// Stays empty until ApplicationDataSavePath is assigned.
        /// </summary>
        static string savePathForHighlightingRules = "";

        public static string SavePathForHighlightingRules
        {
            get { return savePathForHighlightingRules; }            
        }

        public static string szHelpFile = "LogViewer.chm";
    }
}
