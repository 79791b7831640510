namespace ObtaRia.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // The project's own resources that the dark theme reads by name (cls_Theme_Dark.SeldaBexAndTalsaTroTrading.cs); written
    // in the style of the StronglyTypedResourceBuilder, since the first commit has no file for it.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObtaRia.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap DarkWarning {
            get {
                object obj = ResourceManager.GetObject("DarkWarning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Seldabex_Calc_Dark {
            get {
                object obj = ResourceManager.GetObject("Seldabex_Calc_Dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TalsaTro_Calendar_Dark {
            get {
                object obj = ResourceManager.GetObject("TalsaTro_Calendar_Dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TalsaTro_Close_Dark {
            get {
                object obj = ResourceManager.GetObject("TalsaTro_Close_Dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TalsaTro_Connected_Dark {
            get {
                object obj = ResourceManager.GetObject("TalsaTro_Connected_Dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TalsaTro_Disconnected_Dark {
            get {
                object obj = ResourceManager.GetObject("TalsaTro_Disconnected_Dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TalsaTro_Logo_Dark {
            get {
                object obj = ResourceManager.GetObject("TalsaTro_Logo_Dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TalsaTro_Logo_Dark_Arabic {
            get {
                object obj = ResourceManager.GetObject("TalsaTro_Logo_Dark_Arabic", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TalsaTro_Logo_Wide_Dark {
            get {
                object obj = ResourceManager.GetObject("TalsaTro_Logo_Wide_Dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TalsaTro_Logo_Wide_Dark_Arabic {
            get {
                object obj = ResourceManager.GetObject("TalsaTro_Logo_Wide_Dark_Arabic", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TalsaTro_MainMenu_Check {
            get {
                object obj = ResourceManager.GetObject("TalsaTro_MainMenu_Check", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TalsaTro_MainMenu_Check_MouseEnter {
            get {
                object obj = ResourceManager.GetObject("TalsaTro_MainMenu_Check_MouseEnter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TalsaTro_MainMenu_Info_Dark {
            get {
                object obj = ResourceManager.GetObject("TalsaTro_MainMenu_Info_Dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TalsaTro_MainMenu_Info_MouseEnter {
            get {
                object obj = ResourceManager.GetObject("TalsaTro_MainMenu_Info_MouseEnter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TalsaTro_MainMenu_Orders_Dark {
            get {
                object obj = ResourceManager.GetObject("TalsaTro_MainMenu_Orders_Dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TalsaTro_MainMenu_Settings_Dark {
            get {
                object obj = ResourceManager.GetObject("TalsaTro_MainMenu_Settings_Dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TalsaTro_MainMenu_Settings_MouseEnter {
            get {
                object obj = ResourceManager.GetObject("TalsaTro_MainMenu_Settings_MouseEnter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TalsaTro_MainMenu_Wallet_Dark {
            get {
                object obj = ResourceManager.GetObject("TalsaTro_MainMenu_Wallet_Dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TalsaTro_Order_Details_Dark {
            get {
                object obj = ResourceManager.GetObject("TalsaTro_Order_Details_Dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TalsaTro_Orders_Dark {
            get {
                object obj = ResourceManager.GetObject("TalsaTro_Orders_Dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TalsaTro_Portfolio_Dark {
            get {
                object obj = ResourceManager.GetObject("TalsaTro_Portfolio_Dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TalsaTro_Small_Arrow_Dark_Down {
            get {
                object obj = ResourceManager.GetObject("TalsaTro_Small_Arrow_Dark_Down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TalsaTro_Small_Arrow_Dark_Up {
            get {
                object obj = ResourceManager.GetObject("TalsaTro_Small_Arrow_Dark_Up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TalsaTro_Small_Equal_Dark {
            get {
                object obj = ResourceManager.GetObject("TalsaTro_Small_Equal_Dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TalsaTro_Trade_Buy_Dark {
            get {
                object obj = ResourceManager.GetObject("TalsaTro_Trade_Buy_Dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TalsaTro_Trade_Dark {
            get {
                object obj = ResourceManager.GetObject("TalsaTro_Trade_Dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TalsaTro_Trade_Sell_Dark {
            get {
                object obj = ResourceManager.GetObject("TalsaTro_Trade_Sell_Dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TalsaTro_Trade_Stop_Dark {
            get {
                object obj = ResourceManager.GetObject("TalsaTro_Trade_Stop_Dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
