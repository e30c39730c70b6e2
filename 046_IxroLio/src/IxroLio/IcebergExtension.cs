/*
 * Defines the base class for plugin extensions that may add a ribbon button. Subclasses fill the
 * protected fields, and the manager reads them through the virtual properties when it builds the
 * ribbon. Disposing an extension first runs CloseAll and then releases and clears both button
 * images.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace IxroLio
{
    public class IcebergExtension : IDisposable
    {
        /// <summary>
        /// Shared by every instance and filled by the plugin loader. It holds the types the manager
        /// will later instantiate, not instances.
        /// </summary>
        public static HashSet<Type> RegisteredExtensions = new HashSet<Type>();

        protected bool m_active = true;

        protected bool m_hasRibbonButton = false;
        protected string m_ribbonButtonText = string.Empty;
        protected Image m_ribbonButtonNormalImage = null;
        protected Image m_ribbonButtonMouseHoverImage = null;
        public virtual bool Active { get => m_active; set => m_active = value; }
        public virtual bool HasRibbonButton => m_hasRibbonButton;
        public virtual Image RibbonButtonNormalImage => m_ribbonButtonNormalImage;
        public virtual Image RibbonButtonMouseHoverImage => m_ribbonButtonMouseHoverImage;
        public virtual string RibbonButtonText => m_ribbonButtonText;

        public virtual string PrettyName => GetType().Name;

        private bool m_disposed = false;
        public virtual bool IsDisposed => m_disposed;

        public virtual void OnRibbonButtonClick()
        {
        }

        public virtual void CloseAll()
        {
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag turns repeated Dispose calls into no-ops, so the images are released at
            // most once.
            if (!m_disposed)
            {
                if (disposing)
                {
                    CloseAll();

                    if (m_ribbonButtonNormalImage != null)
                    {
                        // The empty using block disposes the image at once. Nulling the field
                        // afterwards stops the properties from handing out a disposed image.
                        using (m_ribbonButtonNormalImage) { };
                        m_ribbonButtonNormalImage = null;
                    }

                    if (m_ribbonButtonMouseHoverImage != null)
                    {
                        using (m_ribbonButtonMouseHoverImage) { };
                        m_ribbonButtonMouseHoverImage = null;
                    }
                }

                m_disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
    }
}
