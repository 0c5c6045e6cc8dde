/*
 * Holds one term entry: Src and Tar strings, flags, an id, a speciality string and a source
 * length, each a plain pass-through property over a private field, plus a Clone for independent
 * copies.
 */
namespace Valdavia.Common.Data
{
    public class TermRecord
    {
        private string src;
        private string tar;
        private bool useful;
        private bool isTerm;
        private int id;
        private bool isNew;
        private string speciality;
        private int srcLenght;

        public string Src
        {
            get
            {
                return this.src;
            }
            set
            {
                this.src = value;
            }
        }

        public string Tar
        {
            get
            {
                return this.tar;
            }
            set
            {
                this.tar = value;
            }
        }

        public bool Useful
        {
            get
            {
                return this.useful;
            }
            set
            {
                this.useful = value;
            }
        }

        public bool IsTerm
        {
            get
            {
                return this.isTerm;
            }
            set
            {
                this.isTerm = value;
            }
        }

        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public bool IsNew
        {
            get
            {
                return isNew;
            }
            set
            {
                this.isNew = value;
            }
        }
        public string Speciality
        {
            get
            {
                return this.speciality;
            }
            set
            {
                this.speciality = value;
            }
        }

        public int SrcLenght
        {
            get
            {
                return this.srcLenght;
            }
            set
            {
                this.srcLenght = value;
            }
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy, and because every field is an int, a bool or an
        /// immutable string, changing a property on the copy never affects the original; a mutable
        /// reference field such as a list would instead be shared by both. The as cast cannot yield
        /// null, since MemberwiseClone returns an object of the same runtime type.
        /// </summary>
        public TermRecord Clone()
        {
            return this.MemberwiseClone() as TermRecord;
        }

    }


}
