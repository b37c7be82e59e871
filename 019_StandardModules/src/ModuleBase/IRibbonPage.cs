/*
 * Contract for a module that installs itself on a ribbon page: initialize it with culture, page
 * and settings folder, then load or save layout, load data, and unload it.
 */
using DevExpress.XtraBars.Ribbon;

namespace ModuleBase
{
    public interface IRibbonPage
    {
        string ModuleName { get; }
        string DisplayName { get; }
        void InitializeModule(string culture, RibbonPage ribbonPage, string pathToUserSettingsDir);
        void LoadLayout(string pathToUserSettingsDir);
        void SaveLayout(string pathToUserSettingsDir);
        void LoadData();
        void UnloadModule(bool programExit);
    }
}
