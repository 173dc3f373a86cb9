/*
 * Implements the widget's script functions. One routine turns the value tag into a text readout on
 * Label2 and a needle angle on Image2. The others each return the current value of a single screen
 * tag. Each function is paired with a GetTags method, which returns an empty array, and a
 * GetScreenTags method, which lists the subscribed properties of the tags that function reads, so
 * the two must change together.
 */
using System;
using Kernel.Logic;
using Kernel.Tag;
using Kernel.AppClient;
using Graphics.Objects;
using Graphics.Objects.ScriptObjects;
using ScriptObjects;


namespace SmartView.CustomLogic
{
    public partial class Widget03a : Graphics.IDocumentLogic
    {
        /// <summary>
        /// Reads fValue and sUnit for the readout, then fMin, fMax and fValue for the needle;
        /// exactly these four are declared in GetScreenTags157b9a8d_ddc6_4719_8043_51f3f013b272.
        /// </summary>
        public void Func____157b9a8d_ddc6_4719_8043_51f3f013b272(ILogicalUnit sender)
        {
            // Function: Temperature
            double temperature = (double)fValue.Value;
            string unit = (string)sUnit.Value;

            // Produces text such as "21.5  °C", with two spaces between number and unit;
            // double.ToString uses the current culture's decimal separator.
            this.Label2.Text = temperature.ToString() + "  " + unit;


            // Funzione Scrivi sull'Ago
            temperature = (double)fMin.Value;
            // From here temperature holds the offset of the value above fMin rather than the raw
            // reading.
            temperature = (double)(fValue.Value - temperature);
            // Turns the fMin..fMax span into a percent-per-unit factor; for example, fMin 0 and
            // fMax 50 give 2.
            double scalFact = (double)(100 / (fMax.Value - fMin.Value));
            // Percent times 1.8 maps 0..100 percent onto 0..180 degrees; with fMin 0, fMax 50 and
            // fValue 25 this is 25 * 2 * 1.8 = 90.
            double angleTot = temperature * scalFact * 1.8;
            // Subtracting 90 centres the sweep, so fMin gives -90, mid-range 0 and fMax +90; the
            // example above sets the angle to 0.
            Image2.Angle = angleTot - 90;
        }


        public Kernel.Tag.ITagProperty[] GetTags157b9a8d_ddc6_4719_8043_51f3f013b272()
        { 
            return new Kernel.Tag.ITagProperty[]{};
        }


        public Kernel.Tag.ITagProperty[] GetScreenTags157b9a8d_ddc6_4719_8043_51f3f013b272()
        { 
            // One slot per tag read by the temperature function. If a GetSubscribedProperty call
            // throws, the empty catch swallows it and the later slots stay null, so the array can
            // come back partly filled.
            var screenTags = new Kernel.Tag.ITagProperty[4];
            try
            {
                screenTags[0] = fValue.GetSubscribedProperty(0);
                screenTags[1] = sUnit.GetSubscribedProperty(0);
                screenTags[2] = fMin.GetSubscribedProperty(0);
                screenTags[3] = fMax.GetSubscribedProperty(0);
            }
            catch (Exception)
            {
            }
            return screenTags;
        }


        /// <summary>
        /// Returns iBkgColor's current value unconverted, as object, for the caller to interpret.
        /// </summary>
        public object Func____ea34d0ab_ef23_4b1c_a434_9d05e7b7fa6d(Kernel.Tag.ITagProperty[] Dynamic_Tag_Var_For_Script)
        { 
            // Function: New Function
            return iBkgColor.Value;
        }


        public Kernel.Tag.ITagProperty[] GetTagsea34d0ab_ef23_4b1c_a434_9d05e7b7fa6d()
        { 
            return new Kernel.Tag.ITagProperty[]{};
        }


        public Kernel.Tag.ITagProperty[] GetScreenTagsea34d0ab_ef23_4b1c_a434_9d05e7b7fa6d()
        { 
            return new Kernel.Tag.ITagProperty[]{iBkgColor.GetSubscribedProperty(0)};
        }


        /// <summary>
        /// The 9fa63b43, ce2aa8cf and 7636bca9 functions have the same body: each returns iColor's
        /// current value and has its own GetScreenTags list naming iColor.
        /// </summary>
        public object Func____d1334531_2e16_48d4_be7d_c781e3bdbfbf(Kernel.Tag.ITagProperty[] Dynamic_Tag_Var_For_Script)
        { 
            // Function: New Function
            return iColor.Value;
        }


        public Kernel.Tag.ITagProperty[] GetTagsd1334531_2e16_48d4_be7d_c781e3bdbfbf()
        { 
            return new Kernel.Tag.ITagProperty[]{};
        }


        public Kernel.Tag.ITagProperty[] GetScreenTagsd1334531_2e16_48d4_be7d_c781e3bdbfbf()
        { 
            return new Kernel.Tag.ITagProperty[]{iColor.GetSubscribedProperty(0)};
        }


        /// <summary>
        /// Returns fMin's value unconverted; its screen-tag list holds fMin alone.
        /// </summary>
        public object Func____02d15232_ed69_467d_bb9c_e32e0fb52780(Kernel.Tag.ITagProperty[] Dynamic_Tag_Var_For_Script)
        { 
            // Function: New Function
            return fMin.Value;
        }


        public Kernel.Tag.ITagProperty[] GetTags02d15232_ed69_467d_bb9c_e32e0fb52780()
        { 
            return new Kernel.Tag.ITagProperty[]{};
        }


        public Kernel.Tag.ITagProperty[] GetScreenTags02d15232_ed69_467d_bb9c_e32e0fb52780()
        { 
            return new Kernel.Tag.ITagProperty[]{fMin.GetSubscribedProperty(0)};
        }


        public object Func____9fa63b43_9637_4670_bb85_73fda70f7d9f(Kernel.Tag.ITagProperty[] Dynamic_Tag_Var_For_Script)
        { 
            // Function: New Function
            return iColor.Value;
        }


        public Kernel.Tag.ITagProperty[] GetTags9fa63b43_9637_4670_bb85_73fda70f7d9f()
        { 
            return new Kernel.Tag.ITagProperty[]{};
        }


        public Kernel.Tag.ITagProperty[] GetScreenTags9fa63b43_9637_4670_bb85_73fda70f7d9f()
        { 
            return new Kernel.Tag.ITagProperty[]{iColor.GetSubscribedProperty(0)};
        }


        /// <summary>
        /// Returns fMax's value unconverted; its screen-tag list holds fMax alone.
        /// </summary>
        public object Func____ac47a0c3_7d6f_4f6d_8a3d_19de9b9f4251(Kernel.Tag.ITagProperty[] Dynamic_Tag_Var_For_Script)
        { 
            // Function: New Function
            return fMax.Value;
        }


        public Kernel.Tag.ITagProperty[] GetTagsac47a0c3_7d6f_4f6d_8a3d_19de9b9f4251()
        { 
            return new Kernel.Tag.ITagProperty[]{};
        }


        public Kernel.Tag.ITagProperty[] GetScreenTagsac47a0c3_7d6f_4f6d_8a3d_19de9b9f4251()
        { 
            return new Kernel.Tag.ITagProperty[]{fMax.GetSubscribedProperty(0)};
        }


        public object Func____ce2aa8cf_220f_46cd_8931_542a1c5146f6(Kernel.Tag.ITagProperty[] Dynamic_Tag_Var_For_Script)
        { 
            // Function: New Function
            return iColor.Value;
        }


        public Kernel.Tag.ITagProperty[] GetTagsce2aa8cf_220f_46cd_8931_542a1c5146f6()
        { 
            return new Kernel.Tag.ITagProperty[]{};
        }


        public Kernel.Tag.ITagProperty[] GetScreenTagsce2aa8cf_220f_46cd_8931_542a1c5146f6()
        { 
            return new Kernel.Tag.ITagProperty[]{iColor.GetSubscribedProperty(0)};
        }


        public object Func____7636bca9_6eed_4757_8d46_2ec95c687497(Kernel.Tag.ITagProperty[] Dynamic_Tag_Var_For_Script)
        { 
            // Function: New Function
            return iColor.Value;
        }


        public Kernel.Tag.ITagProperty[] GetTags7636bca9_6eed_4757_8d46_2ec95c687497()
        { 
            return new Kernel.Tag.ITagProperty[]{};
        }


        public Kernel.Tag.ITagProperty[] GetScreenTags7636bca9_6eed_4757_8d46_2ec95c687497()
        { 
            return new Kernel.Tag.ITagProperty[]{iColor.GetSubscribedProperty(0)};
        }


        /// <summary>
        /// Returns sTitle's value unconverted, with sTitle as its one screen tag.
        /// </summary>
        public object Func____35527664_9dd1_4188_8a8f_4a9360be2ae7(Kernel.Tag.ITagProperty[] Dynamic_Tag_Var_For_Script)
        { 
            // Function: New Function
            return sTitle.Value;
        }


        public Kernel.Tag.ITagProperty[] GetTags35527664_9dd1_4188_8a8f_4a9360be2ae7()
        { 
            return new Kernel.Tag.ITagProperty[]{};
        }


        public Kernel.Tag.ITagProperty[] GetScreenTags35527664_9dd1_4188_8a8f_4a9360be2ae7()
        { 
            return new Kernel.Tag.ITagProperty[]{sTitle.GetSubscribedProperty(0)};
        }


        /// <summary>
        /// Forwards the fixed name "Startup" to RunServiceClientHelper.RunServiceClient and does
        /// nothing else.
        /// </summary>
        public void Startup(Kernel.Logic.ILogicalUnit sender)
        {
            RunServiceClientHelper.RunServiceClient("Startup");
        }
    }
}
