/*
 * Entry point that reads switches and an input path from the command line and passes them to
 * FileSampler. Switch prefixes match in any case, and any other argument becomes the input path,
 * with the last one winning.
 */
using System;
using System.IO;

namespace Sampler
{
    class Program
    {
        static void Main(string[] args)
        {
            // With no arguments the program ends at once with exit code 0.
            if (args.Length <= 0)
            {
                Environment.Exit(0);
            }
            else
            {
                // 1048576 bytes is one megabyte, so the default sample is 40 MB, or 41943040
                // bytes.
                int sampleSize = 40 * 1048576;
                int sampleOffset = 0;
                string filePath = "";
                string fileDir = "";

                try
                {
                    foreach (String argmt in args)
                    {
                        string argmtCheck = argmt.ToUpper();
                        if (argmtCheck.StartsWith("-D:") || argmtCheck.StartsWith("-S:") || argmtCheck.StartsWith("-O:"))
                        {
                            // The original argument is cut, not the upper-cased copy, so the
                            // directory keeps its case.
                            if (argmtCheck.StartsWith("-D:")) fileDir = argmt.Substring(3);
                            if (argmtCheck.StartsWith("-S:"))
                            {
                                int SizeMB = Int32.Parse(argmt.Substring(3));
                                // For example, -S:10 gives 10485760 bytes, and 2048 or more goes
                                // past the int range.
                                sampleSize = SizeMB * 1048576;
                            }
                            if (argmtCheck.StartsWith("-O:")) sampleOffset = Int32.Parse(argmt.Substring(3));
                        }
                        else filePath = argmt;
                    }

                    if (fileDir.Equals(""))
                    {
                        // Without -D: the sample is written beside the input file.
                        fileDir = Path.GetDirectoryName(Path.GetFullPath(filePath));
                    }
                    FileSampler fileApp = new FileSampler(filePath, fileDir, sampleSize, sampleOffset);
                    fileApp.Sampler();
                }
                catch (Exception e)
                {
                    // Parse and file errors print only their message.
                    Console.WriteLine(e.Message);
                }
            }
        }
    }
}
