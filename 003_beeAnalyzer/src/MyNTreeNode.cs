/*
 * Extends the Nevron tree node with four stored image settings: a hot and a normal image name, and
 * a hot and a normal image index. It also adds a public Type field that starts null. Each property
 * only stores and returns its value, and the normal image name is kept inside a separate holder
 * object rather than in a plain field.
 */
using System;

namespace beeAnalyzer
{

    public partial class MyNTreeNode : Nevron.UI.WinForm.Controls.NTreeNode
    {

        private int _My_Hot_ImageIndex;

        private int _My_Normal_ImageIndex;

        /// <summary>
        /// The holder is created with the node, so My_Normal_Image_NAME can be read or set at once
        /// without hitting a null holder.
        /// </summary>
        private MyNTreeNode_RootSignal.ႥႠ _My_Normal_Image_Holder = new MyNTreeNode_RootSignal.ႥႠ();

        private string _My_Hot_Image_NAME;

        public Type myreporttipe = null;

        public MyNTreeNode() : base()
        {
        }

        public string My_Hot_Image_NAME
        {
            get
            {
                return _My_Hot_Image_NAME;
            }

            set
            {
                _My_Hot_Image_NAME = value;
            }
        }

        public string My_Normal_Image_NAME
        {
            get
            {
                return (string)_My_Normal_Image_Holder.Ⴃ;
            }
            set
            {
                _My_Normal_Image_Holder.Ⴃ = value;
            }
        }

        public int My_Hot_ImageIndex
        {
            get
            {
                return _My_Hot_ImageIndex;
            }

            set
            {
                _My_Hot_ImageIndex = value;
            }
        }

        public int My_Normal_ImageIndex
        {
            get
            {
                return _My_Normal_ImageIndex;
            }

            set
            {
                _My_Normal_ImageIndex = value;
            }
        }

    }

}
