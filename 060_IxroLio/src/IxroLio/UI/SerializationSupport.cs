/*
 * Binary stream extensions for an optional WorkflowSerializable: a leading flag, true for null,
 * precedes the object's data, so reading must mirror writing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace IxroLio.UI
{
  public static partial class SerializationSupport
  {

    public static void Write(this BinaryWriter bw, WorkflowSerializable t)
    {
      if (bw != null)
      {
        if (t != null)
        {
          // False marks a present object, whose data follows directly.
          bw.Write(false);
          t.SaveBinaryWriter(bw);
        }
        else
          bw.Write(true);
      }
    }

    public static WorkflowSerializable ReadWorkflowSerializable(this BinaryReader br)
    {
      if (br != null)
      {
        // True means null was written and nothing follows.
        if (br.ReadBoolean())
          return null;
        else
          return WorkflowSerializable.ReadBinaryReader(br);
      }
      else return null;
    }
  }
}
