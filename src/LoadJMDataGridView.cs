/*
 * Keeps per-grid column layout in an XML file named by the grid's Zxmlname under a caller-given
 * folder. Each column is matched by its Name through a Column element's cname attribute, which
 * carries a Width attribute and Visble and DisplayIndex child elements. Stored values are applied
 * to the column, and any that are missing are written from the column's current value, so the file
 * fills itself in over loads. The two LoadJDGV overloads do the same work for JMDataGridView and
 * JMTreeGridView. Two further methods read and write a boolean appSettings entry in Config.xml.
 */
using System;
using JMControlsEx;
using System.Windows.Forms;
using System.IO;

namespace norneto
{
    public class LoadJMDataGridView
    {
         /// <summary>
         /// 加载自定义datagridview
         /// </summary>
         /// <param name="jmDataGridView1">要加载列设置的表格</param>
         /// <param name="Apppath">列设置文件所在目录</param>
        public static void LoadJDGV(JMControlsEx.JMDataGridView jmDataGridView1, string Apppath)
        {
                // A grid with no Zxmlname is left untouched and no file is created.
                if (!string.IsNullOrEmpty(jmDataGridView1.Zxmlname))
                {
                    string path = Apppath + "\\" + jmDataGridView1.Zxmlname;

                    for (int i = 0; i < jmDataGridView1.Columns.Count; i++)
                    {
                        // The file check runs once per column. If the file is missing, only the
                        // first column goes through the creation branch. From the second column on
                        // the file exists, each read comes back empty, and that column's node and
                        // values are inserted by the branches below.
                        if (File.Exists(path))
                        {
                            string cname = jmDataGridView1.Columns[i].Name;
                            string Width = XmlHelper.Read(path, "/DataGridViewColumns/Column[@cname='" + cname + "']", "Width");
                            if (!string.IsNullOrEmpty(Width))
                            {
                                // Convert.ToInt32 throws a FormatException if the stored text is
                                // not a whole number, and the exception leaves this method.
                                jmDataGridView1.Columns[i].Width = Convert.ToInt32(Width);
                            }
                            else
                            {
                                // An empty Width is taken to mean the column has no node yet, so
                                // the Column element is created before its Width attribute is set.
                                XmlHelper.Insert(path, "DataGridViewColumns", "Column", "cname", jmDataGridView1.Columns[i].Name);
                                XmlHelper.Insert(path, "DataGridViewColumns/Column[@cname='" + cname + "']", "", "Width", jmDataGridView1.Columns[i].Width.ToString());
                            }

                            string Visble = XmlHelper.Read(path, "/DataGridViewColumns/Column[@cname='" + cname + "']/Visble", "");
                            if (!string.IsNullOrEmpty(Visble))
                            {
                                // Convert.ToBoolean accepts "True" or "False", which is what
                                // bool.ToString wrote when the entry was first created.
                                jmDataGridView1.Columns[i].Visible = Convert.ToBoolean(Visble);
                            }
                            else
                            {
                                XmlHelper.Insert(path, "DataGridViewColumns/Column[@cname='" + cname + "']", "Visble", "", jmDataGridView1.Columns[i].Visible.ToString());
                            }
                            string DisplayIndex = XmlHelper.Read(path, "/DataGridViewColumns/Column[@cname='" + cname + "']/DisplayIndex", "");
                            if (!string.IsNullOrEmpty(DisplayIndex))
                            {
                                // Setting DisplayIndex moves the column and shifts other columns'
                                // indexes, so saved values are applied in column order.
                                jmDataGridView1.Columns[i].DisplayIndex = Convert.ToInt32(DisplayIndex);
                            }
                            else
                            {
                                XmlHelper.Insert(path, "DataGridViewColumns/Column[@cname='" + cname + "']", "DisplayIndex", "", jmDataGridView1.Columns[i].DisplayIndex.ToString());
                            }


                        }
                        else
                        {
                            // On this pass the first column gets Width and DisplayIndex but no
                            // Visble entry. The Visble read on a later load finds it empty and
                            // adds it then.
                            XmlHelper.CreateXML(path);
                            XmlHelper.Insert(path, "DataGridViewColumns", "Column", "cname", jmDataGridView1.Columns[i].Name);
                            XmlHelper.Insert(path, "DataGridViewColumns/Column[@cname='" + jmDataGridView1.Columns[i].Name + "']", "", "Width", jmDataGridView1.Columns[i].Width.ToString());
                            XmlHelper.Insert(path, "DataGridViewColumns/Column[@cname='" + jmDataGridView1.Columns[i].Name + "']", "DisplayIndex", "", jmDataGridView1.Columns[i].DisplayIndex.ToString());

                        }
                    }



                }
        }
        /// <summary>
        /// Same steps as the JMDataGridView overload, applied to a tree grid's columns and using
        /// the same XML layout.
        /// </summary>
        public static void LoadJDGV(JMControlsEx.JMTreeGridView jmDataGridView1, string Apppath)
        {
                if (!string.IsNullOrEmpty(jmDataGridView1.Zxmlname))
                {
                    string path = Apppath + "\\" + jmDataGridView1.Zxmlname;

                    for (int i = 0; i < jmDataGridView1.Columns.Count; i++)
                    {
                        if (File.Exists(path))
                        {
                            string cname = jmDataGridView1.Columns[i].Name;
                            string Width = XmlHelper.Read(path, "/DataGridViewColumns/Column[@cname='" + cname + "']", "Width");
                            if (!string.IsNullOrEmpty(Width))
                            {
                                jmDataGridView1.Columns[i].Width = Convert.ToInt32(Width);
                            }
                            else
                            {
                                XmlHelper.Insert(path, "DataGridViewColumns", "Column", "cname", jmDataGridView1.Columns[i].Name);
                                XmlHelper.Insert(path, "DataGridViewColumns/Column[@cname='" + cname + "']", "", "Width", jmDataGridView1.Columns[i].Width.ToString());
                            }

                            string Visble = XmlHelper.Read(path, "/DataGridViewColumns/Column[@cname='" + cname + "']/Visble", "");
                            if (!string.IsNullOrEmpty(Visble))
                            {
                                jmDataGridView1.Columns[i].Visible = Convert.ToBoolean(Visble);
                            }
                            else
                            {
                                XmlHelper.Insert(path, "DataGridViewColumns/Column[@cname='" + cname + "']", "Visble", "", jmDataGridView1.Columns[i].Visible.ToString());
                            }
                            string DisplayIndex = XmlHelper.Read(path, "/DataGridViewColumns/Column[@cname='" + cname + "']/DisplayIndex", "");
                            if (!string.IsNullOrEmpty(DisplayIndex))
                            {
                                jmDataGridView1.Columns[i].DisplayIndex = Convert.ToInt32(DisplayIndex);
                            }
                            else
                            {
                                XmlHelper.Insert(path, "DataGridViewColumns/Column[@cname='" + cname + "']", "DisplayIndex", "", jmDataGridView1.Columns[i].DisplayIndex.ToString());
                            }
                        }
                        else
                        {
                            XmlHelper.CreateXML(path);
                            XmlHelper.Insert(path, "DataGridViewColumns", "Column", "cname", jmDataGridView1.Columns[i].Name);
                            XmlHelper.Insert(path, "DataGridViewColumns/Column[@cname='" + jmDataGridView1.Columns[i].Name + "']", "", "Width", jmDataGridView1.Columns[i].Width.ToString());
                            XmlHelper.Insert(path, "DataGridViewColumns/Column[@cname='" + jmDataGridView1.Columns[i].Name + "']", "DisplayIndex", "", jmDataGridView1.Columns[i].DisplayIndex.ToString());
                        }
                    }
                }
           
        }
        /*读系统配置 是否连续提交*/
        public static bool ReadContinuous(string name)
        {
            string path = System.Windows.Forms.Application.StartupPath + "\\Config.xml";
            // bool.Parse throws unless the stored value text is "True" or "False"
            // (case-insensitive), so a missing key raises an exception instead of defaulting to
            // false.
            return bool.Parse(XmlHelper.Read(path, "/configuration/appSettings/add[@key='" + name + "']", "value"));
        }
        /*写系统配置 是否连续提交*/
        public static void WriteContinuous(string name, bool _value)
        {
            string path = System.Windows.Forms.Application.StartupPath + "\\Config.xml";

            // Writes through bool.ToString, giving "True" or "False", which ReadContinuous parses
            // back.
            XmlHelper.Insert(path, "/configuration/appSettings/add[@key='" + name + "']", "", "value", _value.ToString());
        }
    }
}
