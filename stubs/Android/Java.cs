// Stand-in for the Java side of Mono.Android (Java.Lang, Java.IO, Java.Nio.FileNio): only what the
// app calls, written from its calls. Java.IO files are files of this machine.
using System.IO;

namespace Java.Lang
{
    /// <summary>The base of every Java-side type.</summary>
    public class Object
    {
    }

    public class RuntimeException : System.Exception
    {
        public RuntimeException(string message) : base(message)
        {
        }
    }
}

namespace Java.IO
{
    public class IOException : System.Exception
    {
    }

    public class File : Java.Lang.Object
    {
        public File(string pathname)
        {
            AbsolutePath = Path.GetFullPath(pathname);
        }

        public File(string parent, string child) : this(Path.Combine(parent, child))
        {
        }

        public File(File parent, string child) : this(parent.AbsolutePath, child)
        {
        }

        public string AbsolutePath { get; }

        /// <summary>Gives or takes the owner's read permission; false when there is no such file.</summary>
        public bool SetReadable(bool readable)
        {
            if (!Path.Exists(AbsolutePath))
                return false;
            UnixFileMode mode = System.IO.File.GetUnixFileMode(AbsolutePath);
            System.IO.File.SetUnixFileMode(AbsolutePath, readable ? mode | UnixFileMode.UserRead : mode & ~UnixFileMode.UserRead);
            return true;
        }
    }

    public class FileOutputStream : Java.Lang.Object
    {
        private readonly FileStream stream;

        public FileOutputStream(File file)
        {
            stream = new FileStream(file.AbsolutePath, FileMode.Create, FileAccess.Write);
        }

        public void Write(byte[] buffer)
        {
            stream.Write(buffer, 0, buffer.Length);
        }

        public void Close()
        {
            stream.Dispose();
        }
    }
}

namespace Java.Nio.FileNio
{
    /// <summary>Nothing of it is called: it is here so that the app's using line compiles.</summary>
    public static class Files
    {
    }
}
