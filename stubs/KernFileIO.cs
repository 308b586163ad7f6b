// Stand-in for KernFileIO, the editor's project and export file: a text file opened for writing or for reading.
namespace KernFileIO
{
    using System;
    using System.IO;
    using System.Text;

    public class KernFileIO : IDisposable
    {
        private readonly TextWriter _writer;
        private readonly TextReader _reader;

        public KernFileIO(string path, bool write)
        {
            if (write)
                _writer = new StreamWriter(path, false, new UTF8Encoding(false));
            else
                _reader = new StreamReader(path, Encoding.UTF8);
        }

        public void WriteString(string str)
        {
            _writer.WriteLine(str);
        }

        public void LoadStringW(ref string str)
        {
            str = _reader.ReadLine();
        }

        public void Dispose()
        {
            _writer?.Dispose();
            _reader?.Dispose();
        }
    }
}
