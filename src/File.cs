/*
 * Reads, writes and deletes text files by physical path in UTF-8; the short Write overload always
 * overwrites, while the long one can leave an existing file untouched.
 */
using System.Text;

namespace ValtaLor.Provider.IO
{
    /// <summary>
    /// 文本文件读写
    /// </summary>
    public static class File
    {
        public enum EnCode { UTF8 }

        public static void Delete(string physicalPath)
        {
            // Deleting a path with no file does nothing.
            if (System.IO.File.Exists(physicalPath))
            {
                System.IO.File.Delete(physicalPath);
            }
        }

        public static string Read(string physicalPath)
        {
            return System.IO.File.ReadAllText(physicalPath, Encoding.UTF8);
        }

        public static void Write(string physicalPath, string content)
        {
            Write(physicalPath, content, EnCode.UTF8, true);
        }

        public static void Write(string physicalPath, string content, EnCode encoding, bool overwrite)
        {
            if (overwrite || !System.IO.File.Exists(physicalPath))
            {
                // EnCode has only UTF8, and the text is written as UTF-8 here whatever value is
                // passed.
                System.IO.File.WriteAllText(physicalPath, content, Encoding.UTF8);
            }
        }
    }
}
