/*
 * Base for records kept in Shift-JIS files. The path overloads open a file, wrap it in a
 * ShiftJisReader or ShiftJisWriter, pass it to the subclass's stream Read or Write, and then
 * dispose it.
 */
using System.IO;

namespace QuariTra.Data
{
    public abstract class FileIO
    {        
        private string fullpath = null;
        public string FullPath
        {
            get { return fullpath; }
            set { fullpath = value; }
        }

        public FileIO()
            : base()
        {
        }
        public FileIO(string fullpath)
            : base()
        {
            // Calls the overridable Read, so a subclass's Read runs before that subclass's own
            // constructor body.
            this.Read(fullpath);
        }

        public abstract void Read(ShiftJisReader r);
        public abstract void Write(ShiftJisWriter w);
        public virtual void Read(string fullpath)
        {
            this.fullpath = fullpath;
            using (ShiftJisReader sjr = new ShiftJisReader(File.OpenRead(fullpath)))
            {
                this.Read(sjr);
            }
        }
        public virtual void Write(string fullpath)
        {
            using (ShiftJisWriter sjw = new ShiftJisWriter(File.Create(fullpath)))
            {
                this.Write(sjw);
            }
        }
        public virtual void Write()
        {
            // Saves only over an existing file at the remembered path. Write(string) does not
            // record its path; the path comes from Read(string) or the setter.
            if (File.Exists(fullpath))
            {
                Write(fullpath);
            }
        }
        public virtual void Delete()
        {
            if (File.Exists(fullpath))
            {
                File.Delete(fullpath);
            }
        }
    }
}
