/*
 * Holds two integer and four boolean program settings, resets them in Recover, and saves or loads
 * them as a flat XML list of Item elements, integers first and flags after. Read matches items to
 * settings only by position, so it depends on the order and array sizes that Write uses. Both
 * return false on any exception rather than throwing.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace PriraFen
{
    public class Store
    {
        public Store(String path)
        {
            file = path;
            // Only defaults are set here; the file is not read until Read is called.
            Recover();
        }

        public void Recover()
        {
            // Array sizes must match the member counts of Integer (2) and Flag (4), because the
            // indexers cast the enum straight to an array index.
            Integers = new Int32[2];
            Integers[(int)Integer.IterationSelection] = 1;
            Integers[(int)Integer.FactorSelection] = 1;

            Flags = new Boolean[4];
            // Only Buffer starts true; Description, Grid and CenterAxis keep the default false.
            Flags[(int)Flag.Buffer] = true;
        }
        public Boolean Write()
        {
            XmlDocument doc = new XmlDocument();
            doc.RemoveAll();
            XmlElement root = doc.CreateElement("Programm");

            for (int i = 0; i < Integers.Length; i++)
            {
                XmlElement element = doc.CreateElement("Item");
                element.AppendChild(doc.CreateTextNode(Integers[i].ToString()));
                root.AppendChild(element);
            }
            for (int i = 0; i < Flags.Length; i++)
            {
                XmlElement element = doc.CreateElement("Item");
                element.AppendChild(doc.CreateTextNode(Flags[i].ToString()));
                root.AppendChild(element);
            }
            doc.AppendChild(root);
            try
            {
                doc.Save(file);
            }
            catch
            {
                return false;
            }
            return true;
        }
        public Boolean Read()
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(file);
                // Takes the first child node as the root, which holds for files written by Write
                // because it adds no XML declaration.
                XmlNode root = doc.ChildNodes[0];

                for (int i = 0; i < Integers.Length; i++)
                {
                    Integers[i] = Int32.Parse(
                        root.ChildNodes[i].ChildNodes[0].Value);
                }
                // Flag items follow the integers, so Flags[Grid] is read from child 2 + 2 = 4.
                for (int i = 0; i < Flags.Length; i++)
                {
                    Flags[i] = Boolean.Parse(
                        root.ChildNodes[i + Integers.Length].ChildNodes[0].Value);
                }
            }
            catch
            {
                // A missing node or unparsable text ends reading here; settings already parsed
                // before the failure keep their new values.
                return false;
            }
            return true;
        }
        public enum Flag { Buffer, Description, Grid, CenterAxis };
        public Boolean this[Flag flag]
        {
            get
            {
                return Flags[(int)flag];
            }
            set
            {
                Flags[(int)flag] = value;
            }
        }
        public enum Integer
        {
            IterationSelection,
            FactorSelection
        };
        public int this[Integer integer]
        {
            get
            {
                return Integers[(int)integer];
            }
            set
            {
                Integers[(int)integer] = value;
            }
        }
        public static String ProgramDirectory
        {
            get
            {
                String path = Application.ExecutablePath;
                // Keeps everything up to and including the last directory separator, so
                // "\dir\app.exe" gives "\dir\" (on Linux "/dir/app.exe" gives "/dir/").
                return path.Substring(0, path.LastIndexOf(System.IO.Path.DirectorySeparatorChar)) + System.IO.Path.DirectorySeparatorChar;
            }
        }

        private String file;
        private Int32[] Integers;
        private Boolean[] Flags;
    }
}
