using Microsoft.Win32;

namespace CoreMVVM.Services
{
    public interface IOpenFileService
    {
        /// <summary>
        /// Asks for a file to open; the path, or null when cancelled.
        /// </summary>
        string OpenFile(string filter);
    }

    public interface ISaveFileService
    {
        /// <summary>
        /// Asks where to save; the path, or null when cancelled.
        /// </summary>
        string SaveFile(string filter);
    }

    public class OpenFileService : IOpenFileService
    {
        public string OpenFile(string filter)
        {
            OpenFileDialog dlg = new OpenFileDialog { Filter = filter };
            return dlg.ShowDialog() == true ? dlg.FileName : null;
        }
    }

    public class SaveFileService : ISaveFileService
    {
        public string SaveFile(string filter)
        {
            SaveFileDialog dlg = new SaveFileDialog { Filter = filter };
            return dlg.ShowDialog() == true ? dlg.FileName : null;
        }
    }
}
