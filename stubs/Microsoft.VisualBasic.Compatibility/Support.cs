// Stand-in for the VB6 compatibility library (Microsoft.VisualBasic.Compatibility.VB6.Support):
// array copy, twip/pixel conversion at the screen's resolution, resource data and form showing,
// as DTW calls them.
using System;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.Compatibility.VB6
{
    public enum FormShowConstants
    {
        Modeless = 0,
        Modal = 1
    }

    public static class Support
    {
        private static SizeF s_dpi;

        /// <summary>
        /// A shallow copy of the array; null stays null.
        /// </summary>
        public static Array CopyArray(Array Source)
        {
            return Source == null ? null : (Array)Source.Clone();
        }

        public static double TwipsToPixelsX(double X)
        {
            return X * Dpi().Width / 1440d;
        }

        public static double TwipsToPixelsY(double Y)
        {
            return Y * Dpi().Height / 1440d;
        }

        public static double PixelsToTwipsX(double X)
        {
            return X * 1440d / Dpi().Width;
        }

        public static double PixelsToTwipsY(double Y)
        {
            return Y * 1440d / Dpi().Height;
        }

        /// <summary>
        /// The resource named id from the program's own resources.
        /// </summary>
        public static object LoadResData(object id, object type)
        {
            Assembly program = Assembly.GetEntryAssembly();
            foreach (string name in program.GetManifestResourceNames())
            {
                if (name.EndsWith(".resources", StringComparison.OrdinalIgnoreCase))
                {
                    using (ResourceSet set = new ResourceSet(program.GetManifestResourceStream(name)))
                    {
                        object data = set.GetObject(Convert.ToString(id), true);
                        if (data != null)
                        {
                            return data;
                        }
                    }
                }
            }
            throw new ArgumentException("Resource with identifier '" + id + "' not found");
        }

        public static void ShowForm(Form Form, FormShowConstants Modal, Form OwnerForm)
        {
            if (Modal == FormShowConstants.Modal)
            {
                Form.ShowDialog(OwnerForm);
            }
            else
            {
                Form.Show(OwnerForm);
            }
        }

        private static SizeF Dpi()
        {
            if (s_dpi.IsEmpty)
            {
                try
                {
                    using (Graphics screen = Graphics.FromHwnd(IntPtr.Zero))
                    {
                        s_dpi = new SizeF(screen.DpiX, screen.DpiY);
                    }
                }
                catch (Exception)
                {
                    // No display: the usual 96 dots per inch.
                    s_dpi = new SizeF(96f, 96f);
                }
            }
            return s_dpi;
        }
    }
}
