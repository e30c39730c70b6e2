/*
 * Holds a minimum and maximum day count for a search option, defaulting to 10 and 40, and copies,
 * formats and saves them. Serialize writes a tag, a version and both values into a memory buffer
 * and passes that buffer to calneVo.LoadSave.Write. Deserialize fills a buffer through
 * calneVo.LoadSave.Read and reads the same four integers back in that order.
 */
using System;
using System.IO;
using System.ComponentModel.DataAnnotations;
using System.IO.Compression;
using IxroLio.Search.Engine.Resources;


namespace IxroLio.Search.Engine
{
    public class SearchOptionDaysToExpiry
    {
        /// <summary>
        /// Written first in every record; Deserialize returns null when the first integer it reads
        /// differs.
        /// </summary>
        private const int IdentificationTag = 109707221;
        private const int Version = 1;

        public SearchOptionDaysToExpiry()
        {
            this.MinLifeDays = 10;
            this.MaxLifeDays = 40;

        }

        /// <summary>
        /// A null source yields the same 10 and 40 defaults as the parameterless constructor.
        /// </summary>
        public SearchOptionDaysToExpiry(SearchOptionDaysToExpiry rhs)
        {
            if (rhs == null)
            {
                this.MinLifeDays = 10;
                this.MaxLifeDays = 40;
            }
            else
            {
                this.MinLifeDays = rhs.MinLifeDays;
                this.MaxLifeDays = rhs.MaxLifeDays;
            }

        }

        public int MinLifeDays
        {
            get;
            set;

        }

        public int MaxLifeDays
        {
            get;
            set;

        }

        public override string ToString()
        {
            // MinLifeDays fills placeholder {0} and MaxLifeDays fills {1} of the resource format
            // string.
            return String.Format(Resources.Search.OptionDaysToExpiryName,
                MinLifeDays, MaxLifeDays);

        }


        internal void Serialize(BinaryWriter writer)
        {
            // A null writer writes nothing, and no exception is raised.
            if (writer == null)
                return;

            using (MemoryStream memStream = new MemoryStream())
            {
                using (BinaryWriter memWriter = new BinaryWriter(memStream))
                {
                    memWriter.Write(IdentificationTag);
                    memWriter.Write(Version);

                    memWriter.Write(MinLifeDays);
                    memWriter.Write(MaxLifeDays);

                    calneVo.LoadSave.Write(writer, memStream);

                }

            }


        }

        internal static SearchOptionDaysToExpiry Deserialize(BinaryReader reader)
        {
            if (reader == null)
                return null;

            using (MemoryStream memStream = new MemoryStream())
            {
                calneVo.LoadSave.Read(reader, memStream);

                // Rewinds so that reading starts at the tag rather than wherever the fill left the
                // position.
                memStream.Seek(0, SeekOrigin.Begin);

                using (BinaryReader memReader = new BinaryReader(memStream))
                {
                    if (memReader.ReadInt32() != IdentificationTag)
                        return null;

                    // The version is read only to move past it, and its value is not checked.
                    memReader.ReadInt32();

                    // Values are read in the order Serialize wrote them, minimum then maximum.
                    return new SearchOptionDaysToExpiry()
                    {
                        MinLifeDays = memReader.ReadInt32(),
                        MaxLifeDays = memReader.ReadInt32(),
                    };

                }

            }

        }

    }

}
