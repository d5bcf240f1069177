// Stand-in for the COM Scripting Runtime (Scripting.FileSystemObject and its TextStream), which
// cannot be had outside Windows. It holds only the members that src/ calls and does real file
// I/O through System.IO.
using System.IO;
using System.Text;

namespace Scripting
{
    public interface IFileSystem
    {
    }

    public interface TextStream : ITextStream
    {
    }

    public class FileSystemObject : IFileSystem3
    {
        public bool FileExists(string FileSpec)
        {
            return File.Exists(FileSpec);
        }

        public TextStream OpenTextFile(string FileName, IOMode IOMode = IOMode.ForReading, bool Create = false, Tristate Format = Tristate.TristateFalse)
        {
            if (IOMode == IOMode.ForReading)
                return new FileTextStream(new StreamReader(FileName, true), null);
            if (!Create && !File.Exists(FileName))
                throw new FileNotFoundException("File not found", FileName);
            Encoding encoding = Format == Tristate.TristateTrue ? Encoding.Unicode : (Encoding)new UTF8Encoding(false);
            return new FileTextStream(null, new StreamWriter(FileName, IOMode == IOMode.ForAppending, encoding));
        }
    }

    /// <summary>
    /// A text file open for reading or for writing, as OpenTextFile returns it.
    /// </summary>
    public class FileTextStream : TextStream
    {
        private readonly StreamReader Reader;
        private readonly StreamWriter Writer;

        public FileTextStream(StreamReader reader, StreamWriter writer)
        {
            Reader = reader;
            Writer = writer;
        }

        public bool AtEndOfStream
        {
            get { return Reader.Peek() < 0; }
        }

        public string ReadLine()
        {
            return Reader.ReadLine();
        }

        public string ReadAll()
        {
            return Reader.ReadToEnd();
        }

        public void WriteLine(string Text = "")
        {
            Writer.Write(Text + "\r\n");
        }

        public void Close()
        {
            if (Reader != null) Reader.Dispose();
            if (Writer != null) Writer.Dispose();
        }
    }
}
