// Stand-in for the Visual Studio automation model (EnvDTE): only the members the package calls.
using System.Collections;

namespace EnvDTE
{
    public interface _DTE
    {
        SelectedItems SelectedItems { get; }
        Solution Solution { get; }
    }

    public interface DTE : _DTE { }

    public interface SelectedItems : IEnumerable { }

    public interface SelectedItem
    {
        string Name { get; }
        ProjectItem ProjectItem { get; }
    }

    public interface _Solution
    {
        string FullName { get; }
        bool IsOpen { get; }
        Projects Projects { get; }
    }

    public interface Solution : _Solution { }

    public interface Projects : IEnumerable { }

    public interface Project
    {
        string Name { get; }
        string FullName { get; }
        string Kind { get; }
        ProjectItems ProjectItems { get; }
    }

    public interface ProjectItems : IEnumerable
    {
        Project ContainingProject { get; }
        ProjectItem AddFromFile(string fileName);
        ProjectItem AddFolder(string name, string kind);
    }

    public interface ProjectItem
    {
        string Name { get; }
        string Kind { get; }
        object Object { get; }
        ProjectItems ProjectItems { get; }
        Project ContainingProject { get; }
        string get_FileNames(short index);
    }

    public static class Constants
    {
        public const string vsProjectItemKindPhysicalFolder = "{6BB5F8EF-4483-11D3-8BCF-00C04F8EC28C}";
        public const string vsProjectItemKindVirtualFolder = "{6BB5F8F0-4483-11D3-8BCF-00C04F8EC28C}";
        public const string vsProjectKindSolutionItems = "{66A26722-8FB5-11D2-AA7E-00C04F688DDE}";
    }
}
