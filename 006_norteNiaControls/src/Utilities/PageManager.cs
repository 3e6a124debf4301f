/*
 * Recursive helpers over the ASP.NET control tree: FindControl locates one control by exact ID,
 * and the GetControls overloads collect every control of a given type. Collection is depth-first
 * and post-order, so a control's matching descendants come before the control itself. The
 * overloads taking invalidType skip the root and do not descend into controls of that type, though
 * such controls are still collected when they match. Generic overloads return List<T>; the
 * Type-based ones mirror them with ArrayList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;

namespace norteNia.Controls.Utilities
{
    public class PageManager
    {
        public static Control FindControl(Control control, string controlName)
        {
            Control locatedControl = null;

            // Control.FindControl searches only the current naming container and can resolve
            // paths, so its result is accepted only when its ID equals the name exactly.
            Control foundControl = control.FindControl(controlName);
            if (foundControl != null && foundControl.ID == controlName)
                locatedControl = foundControl;

            // Fallback: a depth-first walk that also enters nested naming containers and stops at
            // the first match; it returns null when nothing matches.
            if (locatedControl == null && control.HasControls())                
            {           
                foreach (Control innerControl in control.Controls)
                {
                    if (innerControl.ID == controlName)
                    {
                        locatedControl = innerControl;
                        break;
                    }
                    else if (innerControl.HasControls())
                    {
                        locatedControl = FindControl(innerControl, controlName);

                        if (locatedControl != null)
                            break;
                    }
                }
            }

            return locatedControl;
        }

        public static List<T> GetControls<T>(Control control)
        {
            List<T> controls = new List<T>();

            if (control.HasControls())
            {
                foreach (Control item in control.Controls)
                {
                    // Children are collected first, so for a panel holding a textbox, with both
                    // matching, the result is [textbox, panel].
                    controls.AddRange(GetControls<T>(item));
                }
            }

            // Matches T by runtime type, so an interface or base class selects all implementing or
            // derived controls.
            if (typeof(T).IsAssignableFrom(control.GetType()))
            {
                controls.Add((T)(object)control);
            }

            return controls;
        }

        /// <summary>
        /// The root itself is never tested; only its descendants are examined.
        /// </summary>
        public static List<T> GetControls<T>(Control control, Type invalidType)
        {
            List<T> controls = new List<T>();

            if (control.HasControls())
            {
                foreach (Control item in control.Controls)
                {
                    controls.AddRange(GetControls<T>(item, invalidType, true));
                }
            }            

            return controls;
        }

        private static List<T> GetControls<T>(Control control, Type invalidType, bool wasCalled)
        {
            List<T> controls = new List<T>();

            // A control of invalidType stops the descent into its children but is still added
            // below if it matches T.
            if (control.HasControls() && !invalidType.IsAssignableFrom(control.GetType()))
            {
                foreach (Control item in control.Controls)
                {
                    controls.AddRange(GetControls<T>(item, invalidType, wasCalled));
                }
            }

            if (typeof(T).IsAssignableFrom(control.GetType()))
            {
                controls.Add((T)(object)control);
            }

            return controls;
        }

        public static ArrayList GetControls(Control control, Type controlType)
        {
            ArrayList controls = new ArrayList();

            if (control.HasControls())
            {
                foreach (Control item in control.Controls)
                {
                    controls.AddRange(GetControls(item, controlType));
                }
            }            

            // Same test as the generic version, with the type given at run time.
            if (controlType.IsAssignableFrom(control.GetType()))
            {
                controls.Add(control);
            }            

            return controls;
        }

        /// <summary>
        /// ArrayList counterpart of the generic invalidType overload: the root is excluded and
        /// there is no descent into invalidType controls.
        /// </summary>
        public static ArrayList GetControls(Control control, Type controlType, Type invalidType)
        {
            ArrayList controls = new ArrayList();

            if (control.HasControls())
            {
                foreach (Control item in control.Controls)
                {
                    controls.AddRange(GetControls(item, controlType, invalidType, true));
                }
            }            

            return controls;
        }

        private static ArrayList GetControls(Control control, Type controlType, Type invalidType, bool wasCalled)
        {
            ArrayList controls = new ArrayList();

            if (control.HasControls() && !invalidType.IsAssignableFrom(control.GetType()))
            {
                foreach (Control item in control.Controls)
                {
                    controls.AddRange(GetControls(item, controlType, invalidType, wasCalled));
                }
            }            

            if (controlType.IsAssignableFrom(control.GetType()))
            {
                controls.Add(control);
            }

            return controls;
        }
    }
}   
