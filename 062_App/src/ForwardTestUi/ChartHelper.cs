/*
 * Serializes six curve-related types to a binary stream and reads them back, putting a Boolean
 * null flag in front of each value. Each writer writes true for a null object, or writes false
 * followed by whatever the object's own SaveBinaryWriter emits. Each reader consumes that flag
 * and, when it is false, passes the rest of the stream to the type's static ReadBinaryReader. The
 * flag and payload are positional, so values must be read back in the same order and with the same
 * types as they were written.
 */
using System.IO;
using IxroLio.WhatIf;

namespace ForwardTestUi
{

    internal static partial class ChartHelper
    {

        public static void WriteGeneratorCurveItemData(this BinaryWriter bw, GeneratorCurveItemData g)
        {
            // A null writer turns the call into a no-op, so not even the flag is written for this
            // value.
            if (bw != null)
            {
                if (g != null)
                {
                    // The false flag has to come before the payload, because the matching reader
                    // checks it before deciding whether to parse anything.
                    bw.Write(false);
                    g.SaveBinaryWriter(bw);
                }
                else
                    bw.Write(true);
            }
        }

        public static void WriteGeneratorCurveSegment(this BinaryWriter bw, GeneratorCurveSegment g)
        {
            if (bw != null)
            {
                if (g != null)
                {
                    bw.Write(false);
                    g.SaveBinaryWriter(bw);
                }
                else
                    bw.Write(true);
            }
            
        }

        public static void WriteGeneratorCurve(this BinaryWriter bw, GeneratorCurve g)
        {
            if (bw != null)
            {
                if (g != null)
                {
                    bw.Write(false);
                    g.SaveBinaryWriter(bw);
                }
                else
                    bw.Write(true);
            }
        }

        public static void WriteForwardCurveSegment(this BinaryWriter bw, ForwardCurveSegment fcs)
        {
            if (bw != null)
            {
                if (fcs != null)
                {
                    // Same flag-then-payload layout as the generator writers above;
                    // ReadForwardCurveSegment expects exactly this sequence.
                    bw.Write(false);
                    fcs.SaveBinaryWriter(bw);
                }
                else
                    bw.Write(true);
            }
        }

        public static void WriteForwardCurveItemData(this BinaryWriter bw, ForwardCurveItemData fcis)
        {
            if (bw != null)
            {
                if (fcis != null)
                {
                    bw.Write(false);
                    fcis.SaveBinaryWriter(bw);
                }
                else
                    bw.Write(true);
            }
        }

        public static void WriteForwardCurve(this BinaryWriter bw, ForwardCurve fc)
        {
            if (bw != null)
            {
                if (fc != null)
                {
                    bw.Write(false);
                    fc.SaveBinaryWriter(bw);
                }
                else
                    bw.Write(true);
            }
        }

        public static GeneratorCurveItemData ReadGeneratorCurveItemData(this BinaryReader br)
        {
            // The OR short-circuits: a null reader returns null without touching the stream.
            // Otherwise the flag is always consumed, and true (written for a null object) yields
            // null with no payload read.
            if (br == null || br.ReadBoolean())
                return null;

            // The payload layout belongs to the type's SaveBinaryWriter and ReadBinaryReader pair,
            // so those two must stay in step.
            return GeneratorCurveItemData.ReadBinaryReader(br);
        }

        public static GeneratorCurveSegment ReadGeneratorCurveSegment(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;

            return GeneratorCurveSegment.ReadBinaryReader(br);
        }

        public static GeneratorCurve ReadGeneratorCurve(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;

            return GeneratorCurve.ReadBinaryReader(br);
        }

        public static ForwardCurveSegment ReadForwardCurveSegment(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;

            return ForwardCurveSegment.ReadBinaryReader(br);
        }

        public static ForwardCurveItemData ReadForwardCurveItemData(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;

            return ForwardCurveItemData.ReadBinaryReader(br);
        }

        public static ForwardCurve ReadForwardCurve(this BinaryReader br)
        {
            if (br == null || br.ReadBoolean())
                return null;

            // Pairs with WriteForwardCurve, and a false flag means a full ForwardCurve payload
            // follows.
            return ForwardCurve.ReadBinaryReader(br);
        }

    }

}
