// Stand-in for the outside dracoWrapper assembly, which cannot be had here. Encode hands the OBJ
// file to Debian's draco_encoder (package draco), which writes a real .drc file.
using System.Diagnostics;
using System.IO;

namespace dracoWrapper
{
    public class Encode
    {
        /// <summary>
        /// Quantization values are bits (0 leaves that attribute unquantized); speed 0 is the best
        /// compression and 10 the fastest, so the encoder's compression level is 10 - speed.
        /// </summary>
        public void ConvertObjToDraco(string objFile, string dracoFile, int posQuantization, int textQuantization, int normalQuantization, int generalQuantization, int speed)
        {
            // The add-in writes Windows paths; the encoder is a native program and needs this
            // system's separator.
            string arguments = "-i \"" + objFile.Replace('\\', Path.DirectorySeparatorChar) + "\" -o \"" + dracoFile.Replace('\\', Path.DirectorySeparatorChar) + "\""
                + " -qp " + posQuantization + " -qt " + textQuantization + " -qn " + normalQuantization + " -qg " + generalQuantization + " -cl " + (10 - speed);
            ProcessStartInfo info = new ProcessStartInfo("draco_encoder", arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (Process process = Process.Start(info))
            {
                process.StandardOutput.ReadToEnd();
                process.StandardError.ReadToEnd();
                process.WaitForExit();
            }
        }
    }
}
