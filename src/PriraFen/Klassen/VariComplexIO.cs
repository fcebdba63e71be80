/*
 * Reads and writes colour gradients in a small binary format: an Int32 entry count, then for each
 * entry a Single position and an Int32 ARGB colour, little-endian as BinaryReader and BinaryWriter
 * use. Both methods require at least two entries. They report failure through the return value,
 * null or false, instead of throwing.
 */
using System;
using System.Drawing;
using System.IO;

namespace PriraFen.Klassen
{
    public abstract class VariComplexIO
    { // class cannot be instantiated
    
        public static PriraFen.Controls.ColorPosition[] GradientFromFile(string file) //start
        {
            FileStream fileStream = null;
            BinaryReader binaryReader = null;
            try
            {
                fileStream = new FileStream(file, FileMode.Open, FileAccess.Read);
                binaryReader = new BinaryReader(fileStream);

                int count = binaryReader.ReadInt32();

                PriraFen.Controls.ColorPosition[] values = new PriraFen.Controls.ColorPosition[count];
                // Fewer than two entries counts as a bad file. The throw lands in the catch below
                // and yields null, and a negative count already throws when the array is created.
                if (values.Length < 2) throw new ArgumentException();

                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = new PriraFen.Controls.ColorPosition(binaryReader.ReadSingle(), Color.FromArgb(binaryReader.ReadInt32()));
                }

                binaryReader.Close();
                // Each reference is set to null after closing, so the catch cannot close it a
                // second time.
                binaryReader = null;
                fileStream.Close();
                fileStream = null;

                return values;
            }
            catch
            {
                // Any failure, such as a missing or truncated file, closes whatever was opened and
                // returns null.
                if (binaryReader != null) binaryReader.Close();
                if (fileStream != null) fileStream.Close();
                return null;
            }
        } // method slutt



        public static bool GradientToFile(string file, PriraFen.Controls.ColorPosition[] values) //start
        {
            if (values == null || values.Length < 2) return false;

            FileStream fileStream = null;
            BinaryWriter binaryWriter = null;
            try
            {
                // FileMode.Create replaces an existing file, so a write that fails midway leaves a
                // partial file behind while returning false.
                fileStream = new FileStream(file, FileMode.Create);
                binaryWriter = new BinaryWriter(fileStream);

                binaryWriter.Write(values.Length);

                for (int i = 0; i < values.Length; i++)
                {
                    binaryWriter.Write(values[i]._position);
                    binaryWriter.Write(values[i]._color.ToArgb() );
                }

                binaryWriter.Close();
                binaryWriter = null;
                fileStream.Close();
                fileStream = null;

                return true;
            }
            catch
            {
                if (binaryWriter != null) binaryWriter.Close();
                if (fileStream != null) fileStream.Close();
                return false;
            }
        } // method slutt

    } // class slutt
} // namespace slutt
