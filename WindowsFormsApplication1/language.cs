/*
 * Looks up localized UI text in a shared static DataSet table named "language". In that table,
 * column 1 holds a key (a control name, or a "D_" or "D_MF_" parameter label), and columns 2 and 3
 * hold the English and German text, chosen by Globals.language. parameter_dataset must be filled
 * with that table before any lookup. Each lookup scans the rows in order and returns "" when
 * nothing matches or the language is neither value. Other methods apply the lookup to a control
 * tree, a menu strip, a form title or parallel name/message arrays.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO.Ports;
using Microsoft.Win32.SafeHandles;
using ZedGraph;

namespace WindowsFormsApplication1
{
    class language
    {
        /// <summary>
        /// Get the parameter description (D_0 ~ D_137) from PNUM
        /// </summary>
        /// <param name="pnum"></param>
        /// <returns></returns>
        public string get_description_from_pnum(string pnum)
        {
            string text;
            string label_name;
            // Split('P') on "P12" yields ["", "12"], so the label becomes "D_12". Without a
            // leading P, the caller's string is used as is, without upper-casing.
            string temp = pnum.ToUpper();
            if (temp.StartsWith("P"))
            {
                string[] temp2 = temp.Split('P');
                pnum = temp2[1];
            }
            // Stays empty when no row matches, so callers get "" rather than null.
            text = "";
            label_name = "D_" + pnum;
            foreach (DataRow myrow in language.parameter_dataset.Tables["language"].Rows)
            {

                if (myrow[1].ToString() == label_name)
                {
                    if (Globals.language == "English")
                        text = myrow[2].ToString();
                    else if (Globals.language == "German")
                        text = myrow[3].ToString();
                    // Stopping at the first match means that, for duplicate keys, the earliest row
                    // wins.
                    break;
                }
            }
            return text;
        }


        public string get_description_from_MF_pnum(string pnum)
        {
            string text;
            string label_name;
            string temp = pnum.ToUpper();
            if (temp.StartsWith("P"))
            {
                string[] temp2 = temp.Split('P');
                pnum = temp2[1];
            }
            text = "";
            // Same lookup as above with a different prefix, e.g. "p5" becomes "D_MF_5".
            label_name = "D_MF_" + pnum;
            foreach (DataRow myrow in language.parameter_dataset.Tables["language"].Rows)
            {

                if (myrow[1].ToString() == label_name)
                {
                    if (Globals.language == "English")
                        text = myrow[2].ToString();
                    else if (Globals.language == "German")
                        text = myrow[3].ToString();
                    break;
                }
            }
            return text;
        }


        /// <summary>
        /// Get the text through label name
        /// 
        /// must know the language at first
        /// 
        /// </summary>
        /// <param name="label_name"></param>
        /// <returns></returns>
        public string get_string_from_control_name(string label_name)
        {
            string text = "";

            // If the table is absent, this returns "" instead of scanning.
            if(language.parameter_dataset.Tables["language"]!=null)
            foreach (DataRow myrow in language.parameter_dataset.Tables["language"].Rows)
            {

                if (myrow[1].ToString() == label_name)
                {
                    if (Globals.language == "English")
                        text = myrow[2].ToString();
                    else if (Globals.language == "German")
                        text = myrow[3].ToString();
                    break;
                }
            }
            return text;
        }//public string get_string_from_control_name(string label_name)

        /// <summary>
        /// Parallel to UserMsgListMsg: the text for the name at index i is stored at index i.
        /// </summary>
        public string[] UserMsgListName = new string[50];
        public string[] UserMsgListMsg = new string[50];
        public void LoadUserMsgLanguage()
        {
            #region Load User MSG List Language
            for (int i = 0; i < UserMsgListName.Length; i++)
            {
                // A null name never equals a row key, so its slot becomes "".
                UserMsgListMsg[i] = get_control_language_string_from_control_name(UserMsgListName[i]);
            }
            for (int i = 0; i < TraceListName.Length; i++)
            {
                TraceListMsg[i] = get_control_language_string_from_control_name(TraceListName[i]);
            }
            #endregion

        }

        /// <summary>
        /// Filled by the second loop of LoadUserMsgLanguage, with index i of TraceListMsg matching
        /// index i of TraceListName.
        /// </summary>
        public string[] TraceListName = new string[5];
        public string[] TraceListMsg = new string[5];

        public string get_control_language_string_from_control_name(string control_name)
        {
            string text = "";

            foreach (DataRow myrow in language.parameter_dataset.Tables["language"].Rows)
            {
                if (myrow[1].ToString() == control_name)
                {
                    if (Globals.language == "English")
                        text = myrow[2].ToString();
                    else if (Globals.language == "German")
                        text = myrow[3].ToString();
                    break;
                }
            }

            return text;
        }//public string get_control_language_string_from_control_name(string control_name)

        /// <summary>
        /// Translates every descendant of the given control, but not the control itself.
        /// </summary>
        public void update_control_string_to_language(Control controls)
        {
            GetAllControls(controls);
        }//public void update_control_string_to_language(Control controls)

        public void update_menus_by_language(MenuStrip menus)
        {
            string temp_str = "";

            foreach (ToolStripMenuItem item in menus.Items)
            {
                if (item.Name != null)
                {
                    temp_str = "";
                    // Only one level of drop-down items is translated, and each one must be a
                    // ToolStripMenuItem for the foreach cast to succeed.
                    if (item.HasDropDownItems)
                    {
                        foreach (ToolStripMenuItem subitem in item.DropDownItems)
                        {
                            temp_str = get_control_language_string_from_control_name(subitem.Name);
                            // An empty lookup leaves the designer text unchanged.
                            if (temp_str != "")
                                subitem.Text = temp_str;
                        }
                    }

                    temp_str = get_control_language_string_from_control_name(item.Name);
                    if (temp_str != "")
                        item.Text = temp_str;
                }

            }
        }//public void update_menus_by_language(MenuStrip menus)

        public void update_form(Form this_form)
        {
            string temp_str = "";
            temp_str = get_control_language_string_from_control_name(this_form.Name);
            // Assigned without an empty check, so a form whose name has no row gets a blank title.
            this_form.Text = temp_str;

        }//public void update_form(Form this_form)



        public void GetAllControls(Control container)
        {
            string temp_str = "";
            foreach (Control c in container.Controls)
            {
                // Recurses before handling c, so the whole tree is visited depth-first, with
                // children updated before their parent.
                GetAllControls(c);
                if (c.Name != null)
                {
                    temp_str = "";
                    temp_str = get_control_language_string_from_control_name(c.Name);
                    if (temp_str != "")
                        c.Text = temp_str;
                }

            }
        }//public void GetAllControls(Control container)


        /// <summary>
        /// Static, so every language instance reads the same table.
        /// </summary>
        public static DataSet parameter_dataset = new DataSet();

    }//class language
}//namespace
