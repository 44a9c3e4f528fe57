// Stand-in for the Windows Script Host shortcut maker (IWshRuntimeLibrary), which only Windows
// provides. Save() writes a plain text file at the shortcut's path: the target path, then the
// arguments.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface WshShell
    {
        object CreateShortcut(string PathLink);
    }

    public class WshShellClass : WshShell
    {
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }
    }

    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string Arguments { get; set; }
        void Save();
    }

    internal class WshShortcut : IWshShortcut
    {
        private readonly string m_Path;

        internal WshShortcut(string path)
        {
            m_Path = path;
        }

        public string TargetPath { get; set; }
        public string Arguments { get; set; }

        public void Save()
        {
            File.WriteAllLines(m_Path, new string[] { TargetPath, Arguments });
        }
    }
}
