using System;
using System.IO;
using System.Windows.Forms;

namespace Sampler
{
    /// <summary>
    /// Copies up to sampleSize bytes of a file, starting at a percentage offset, into a "_Sample"
    /// file.
    /// </summary>
    class FileSampler
    {
        #region Fields
        string inputFile;
        string outputDirectory;
        int sampleSize;     //Sample size in bytes (to be read from the file), not output file size (which could be large than this value).
        int sampleOffset;   //Sample offset (in percentage)
        #endregion
        #region Constructor
        //Constructor
        public FileSampler(string inputFile, string outputDirectory, int size, int offset)
        {
            this.inputFile = inputFile;
            this.sampleOffset = offset;
            this.outputDirectory = outputDirectory;
            this.sampleSize = size;
        }
        #endregion

        #region Methods
        public void Sampler()
        {
            //Read input file
            FileStream fr = new FileStream(inputFile, FileMode.Open, FileAccess.Read);
            // The offset is a percentage of the file length, in long arithmetic. For example, a
            // 1000 byte file with offset 25 seeks to byte 250, and offset 100 seeks to the end.
            fr.Seek(fr.Length * sampleOffset / 100, SeekOrigin.Begin);

            //Prepare output file
            string fileName = Path.GetFileNameWithoutExtension(inputFile);
            string fileType = Path.GetExtension(inputFile);
            FileStream fw = new FileStream(Path.Combine(outputDirectory, fileName + "_Sample" + fileType), FileMode.Create, FileAccess.Write);

            //If file size is smaller than the sample size, the whole file is the sample
            if (fr.Length < sampleSize) this.sampleSize = Convert.ToInt32(fr.Length);
            //else sampleSize is what it's passed onto the method

            //Write sample to output file
            int readBytes = 0;
            byte[] data = new byte[sampleSize];
            // Reading stops at the end of the file, so fewer than sampleSize bytes may be written.
            if ((readBytes = fr.Read(data, 0, sampleSize)) > 0)
            {
                fw.Write(data, 0, readBytes);
            }
            fw.Close();
            fr.Close();

            // The extension match is case-sensitive, so only a lower-case ".avi" file is repaired.
            if (fileType.Equals(".avi"))
            {
                string[] filePaths = Directory.GetFiles(Application.StartupPath);
                foreach (string filePath in filePaths)
                {
                    FileInfo fileInformation = new FileInfo(filePath);
                    string localFile = fileInformation.Name;
                    if (localFile.Equals("DivFix++.exe"))
                    {
                        Console.WriteLine("Fixing Avi... Please wait.");
                        DivFix.DivFixProcess(fw.Name, outputDirectory);
                        // fw.Name is still readable after Close. The sample is deleted only after
                        // the tool has exited.
                        File.Delete(fw.Name);
                    }
                }
            }
        }
        #endregion
    }
}
