// Stands in for Visual Studio's automation model (EnvDTE.DTE) over a solution folder: each
// sub-folder holding a project file is a project, the files and folders in it are its project
// items, and the selected items are the files named on the command line. Paths are given as
// Visual Studio gives them, with backslashes (run under MONO_IOMAP=all).
using System;
using System.Collections;
using System.IO;
using EnvDTE;

namespace VisualStudio.Host
{
    internal static class VsPath
    {
        public static string From(string path)
        {
            return path.Replace('/', '\\');
        }

        public static string ToLocal(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }
    }

    public class Dte : DTE
    {
        private readonly FolderSolution solution;
        private readonly ArrayList selectedItems = new ArrayList();

        public Dte(string solutionFolder, string[] selectedFiles)
        {
            solution = new FolderSolution(solutionFolder);
            foreach (string file in selectedFiles)
            {
                selectedItems.Add(new FileSelection(solution, Path.GetFullPath(file)));
            }
        }

        public SelectedItems SelectedItems
        {
            get { return new ItemList(selectedItems); }
        }

        public Solution Solution
        {
            get { return solution; }
        }
    }

    internal class ItemList : SelectedItems, Projects
    {
        private readonly ICollection items;

        public ItemList(ICollection items)
        {
            this.items = items;
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    internal class FolderSolution : Solution
    {
        private readonly string folder;

        public FolderSolution(string folder)
        {
            this.folder = folder == null ? null : Path.GetFullPath(folder);
        }

        /// <summary>The solution file: the folder's .sln, or one named after the folder.</summary>
        public string FullName
        {
            get
            {
                string[] slns = Directory.GetFiles(folder, "*.sln");
                return VsPath.From(slns.Length > 0 ? slns[0] : Path.Combine(folder, Path.GetFileName(folder) + ".sln"));
            }
        }

        public bool IsOpen
        {
            get { return folder != null && Directory.Exists(folder); }
        }

        public Projects Projects
        {
            get
            {
                ArrayList projects = new ArrayList();
                foreach (string dir in Directory.GetDirectories(folder))
                {
                    string[] projectFiles = Directory.GetFiles(dir, "*.*proj");
                    if (projectFiles.Length > 0)
                    {
                        // Only direct sub-folders are searched, and only the first project file in
                        // each one is taken, unlike Visual Studio, whose Solution.Projects lists
                        // the projects the .sln names wherever they lie.
                        projects.Add(new FolderProject(projectFiles[0]));
                    }
                }
                return new ItemList(projects);
            }
        }

        public string Folder
        {
            get { return folder; }
        }
    }

    internal class FolderProject : Project
    {
        private readonly string projectFile;

        public FolderProject(string projectFile)
        {
            this.projectFile = projectFile;
        }

        public string Name
        {
            get { return Path.GetFileName(Path.GetDirectoryName(projectFile)); }
        }

        public string FullName
        {
            get { return VsPath.From(projectFile); }
        }

        /// <summary>A C# project.</summary>
        public string Kind
        {
            get { return "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}"; }
        }

        public ProjectItems ProjectItems
        {
            get { return new FolderItems(this, Path.GetDirectoryName(projectFile)); }
        }

        public string ProjectFile
        {
            get { return projectFile; }
        }
    }

    /// <summary>The items of a project folder, read from the folder each time.</summary>
    internal class FolderItems : ProjectItems
    {
        private readonly FolderProject project;
        private readonly string folder;

        public FolderItems(FolderProject project, string folder)
        {
            this.project = project;
            this.folder = folder;
        }

        public Project ContainingProject
        {
            get { return project; }
        }

        /// <summary>
        /// Every sub-folder and every file on disk except the project file becomes an item, build
        /// output included, unlike Visual Studio, which lists only the items the project includes.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            ArrayList items = new ArrayList();
            if (folder != null)
            {
                foreach (string dir in Directory.GetDirectories(folder))
                {
                    items.Add(new FolderItem(project, dir, true));
                }
                foreach (string file in Directory.GetFiles(folder))
                {
                    if (file != project.ProjectFile)
                    {
                        items.Add(new FolderItem(project, file, false));
                    }
                }
            }
            return items.GetEnumerator();
        }

        /// <summary>A file from elsewhere is copied into the folder, which holds the project's items.</summary>
        public ProjectItem AddFromFile(string fileName)
        {
            string source = Path.GetFullPath(VsPath.ToLocal(fileName));
            string target = Path.Combine(folder, Path.GetFileName(source));
            if (source != target)
            {
                // The file is copied, overwriting one of the same name, whereas Visual Studio's
                // AddFromFile does not copy; AddFromFileCopy is the call there that copies.
                File.Copy(source, target, true);
            }
            return new FolderItem(project, target, false);
        }

        public ProjectItem AddFolder(string name, string kind)
        {
            string dir = Path.Combine(folder, name);
            Directory.CreateDirectory(dir);
            return new FolderItem(project, dir, true);
        }
    }

    internal class FolderItem : ProjectItem
    {
        private const string vsProjectItemKindPhysicalFile = "{6BB5F8EE-4483-11D3-8BCF-00C04F8EC28C}";

        private readonly FolderProject project;
        private readonly string path;
        private readonly bool isFolder;

        public FolderItem(FolderProject project, string path, bool isFolder)
        {
            this.project = project;
            this.path = path;
            this.isFolder = isFolder;
        }

        public string Name
        {
            get { return Path.GetFileName(path); }
        }

        /// <summary>A file at the solution's root, outside every project, is a solution item.</summary>
        public string Kind
        {
            get
            {
                if (isFolder)
                {
                    return EnvDTE.Constants.vsProjectItemKindPhysicalFolder;
                }
                return project == null ? EnvDTE.Constants.vsProjectKindSolutionItems : vsProjectItemKindPhysicalFile;
            }
        }

        public object Object
        {
            // Returns the item itself, where Visual Studio gives the project type's own automation
            // object for the item.
            get { return this; }
        }

        public ProjectItems ProjectItems
        {
            get { return new FolderItems(project, isFolder ? path : null); }
        }

        public Project ContainingProject
        {
            get { return project; }
        }

        public string get_FileNames(short index)
        {
            // The index is ignored and every index gives this one path, unlike Visual Studio,
            // where the index picks one of the item's file names.
            return VsPath.From(path);
        }
    }

    /// <summary>A file named on the command line, as a selected item of the solution.</summary>
    internal class FileSelection : SelectedItem
    {
        private readonly string file;
        private readonly ProjectItem item;

        public FileSelection(FolderSolution solution, string file)
        {
            this.file = file;
            if (solution.IsOpen)
            {
                if (Path.GetDirectoryName(file) == solution.Folder)
                {
                    item = new FolderItem(null, file, false);
                }
                foreach (FolderProject project in solution.Projects)
                {
                    if (file.StartsWith(Path.GetDirectoryName(project.ProjectFile) + Path.DirectorySeparatorChar))
                    {
                        item = new FolderItem(project, file, false);
                    }
                }
            }
        }

        public string Name
        {
            get { return Path.GetFileName(file); }
        }

        public ProjectItem ProjectItem
        {
            get { return item; }
        }
    }
}
