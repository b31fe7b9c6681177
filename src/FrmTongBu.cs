/*
 * Runs a two-way sync between the local database and a server over HTTP. The button handler pings
 * the server, requires at least one ticked content box, switches the form to its busy state and
 * starts backgroundWorker1. DoWork handles four tables in a fixed order (shouzhitype, DataZDMX,
 * account, income), posting changed local rows, applying returned rows, then fetching server rows
 * through a GetNot endpoint, and finally stamps Boss.TBdate. A failing stage reports a tagged
 * message, sets e.Cancel and returns, so later stages are skipped and RunWorkerCompleted shows
 * failure.
 */
using dal;
using JMControlsEx;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Text;
using System.Net.NetworkInformation;
using System.Data.OleDb;
using norneto.Properties;
using System.Threading;
using System.Globalization;

namespace norneto
{
    public partial class FrmTongBu : FormFather
    {
        /// <summary>
        /// Set to true by RunWorkerCompleted after a run that ended with no error and no cancel.
        /// FormClosing turns it into DialogResult.OK. A later failed run in the same form does not
        /// clear it.
        /// </summary>
        bool SFTongBu = false;

        /// <summary>
        /// Fun_Ckeck adds one for each checked box it finds, and each call adds to the value
        /// already here.
        /// </summary>
        int CheckCount = 0;

        public FrmTongBu()
        {
            // Builds the designer controls and wires the worker, button, checkbox and FormClosing
            // handlers. The content boxes start with only jm_ckbox_sz checked and the other two
            // disabled.
            InitializeComponent();
        }

        /// <summary>
        /// Reachability check run before a sync starts. It sends one ICMP echo to
        /// DebugFoldClass.ServerIP and returns true only for IPStatus.Success, so a timeout or any
        /// other status counts as offline.
        /// </summary>
        bool Fun_InsertNet()
        {
            Ping ping = new Ping();
            PingOptions options = new PingOptions();
            options.DontFragment = true;

            // The payload is an empty byte array, since only the reply status is read.
            string data = "";
            byte[] buffer = Encoding.ASCII.GetBytes(data);
            // Ping.Send takes this in milliseconds, so no reply within 1.2 seconds gives a
            // TimedOut status and a false result.
            int timeout = 1200; 

            // IPAddress.Parse needs ServerIP to be a literal address, and a host name throws
            // FormatException here. Neither that nor a PingException is caught in this method.
            PingReply reply = ping.Send(IPAddress.Parse(DebugFoldClass.ServerIP), timeout, buffer, options);
            // The reply object keeps its Status after the Ping is disposed.
            ping.Dispose();
            if (reply.Status == IPStatus.Success)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns true when at least one JMCheckBox in panel1 is checked. The foreach casts every
        /// child of panel1 to JMCheckBox, which holds for the three boxes the designer adds there;
        /// any other control type placed in that panel would throw InvalidCastException.
        /// </summary>
        private bool Fun_Ckeck()
        {
            bool SFCheck = false;
            // Every box is visited with no early exit, so CheckCount grows by the number of
            // checked boxes, not just by one.
            foreach (JMCheckBox jmc in panel1.Controls)
            {
                if (jmc.Checked)
                {
                    CheckCount++;
                    SFCheck = true;
                }
            }
            return SFCheck;
        }

        /// <summary>
        /// Prepares a value for use between single quotes in SQL by doubling each quote, e.g. it's
        /// becomes it''s. Convert.ToString gives an empty string for null and for DBNull, so a
        /// missing column value is written as ''.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Checks values that are written into SQL without quotes. The text is returned unchanged
        /// if it parses as an invariant-culture decimal (sign, decimal point and exponent allowed,
        /// e.g. -1.5e2) or as a boolean in any case (true, False). Otherwise FormatException
        /// carries the text. An empty or null value therefore throws, and the calling stage's catch
        /// reports it and cancels the run.
        /// </summary>
        private static string SqlNumber(object value)
        {
            string text = Convert.ToString(value);
            decimal number;
            bool flag;
            // InvariantCulture fixes the decimal separator to a dot, so 1.5 passes whatever the
            // machine's regional settings are.
            if (decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number) || bool.TryParse(text, out flag))
            {
                return text;
            }
            throw new FormatException(text);
        }

        /// <summary>
        /// Posts a form-encoded body with three fields: _json (postData), _date (postdate) and
        /// _userid (DebugFoldClass.Userid). It returns the response body read as UTF-8. On any
        /// exception it shows a message box and returns an empty string. An empty string does not
        /// start with "or", so DoWork's callers pass it on to JsonDataTable.ToDataTable.
        /// </summary>
        public string Fun_HttpPost(string serverUrl, string postData,string postdate)
        {
            try
            {
                HttpWebRequest loginRequest = (HttpWebRequest)WebRequest.Create(serverUrl);
                loginRequest.Method = "POST";
                loginRequest.ContentType = "application/x-www-form-urlencoded";
                // Each field name and value is URL-encoded separately and joined with = and &,
                // giving a body shaped like _json=...&_date=...&_userid=....
                string query = System.Web.HttpUtility.UrlEncode("_json");
                query += "=" + System.Web.HttpUtility.UrlEncode(postData);

                query += "&" + "_date" + "=" + System.Web.HttpUtility.UrlEncode(postdate);

                query += "&" + "_userid" + "=" + System.Web.HttpUtility.UrlEncode(DebugFoldClass.Userid);

                byte[] data = Encoding.UTF8.GetBytes(query);
                loginRequest.ServicePoint.ConnectionLimit = 10;//设置最大10并发IP连接数
                loginRequest.Timeout = 300000;//超过300秒还未获取到则认为连接不成功
                // ContentLength is taken from the encoded byte array that is then written in full
                // to the request stream.
                loginRequest.ContentLength = data.Length;
                Stream loginStream = loginRequest.GetRequestStream();
                loginStream.Write(data, 0, data.Length);
                // The request stream is closed before GetResponse so the whole body has been
                // handed over when the reply is requested.
                loginStream.Close();
                // GetResponse throws WebException for HTTP error statuses and timeouts, which ends
                // in the catch below.
                HttpWebResponse loginResponse = (HttpWebResponse)loginRequest.GetResponse();
                StreamReader loginReader = new StreamReader(loginResponse.GetResponseStream(), Encoding.UTF8);
                string content = loginReader.ReadToEnd();
                loginReader.Close();

                return content;
            }
            catch (Exception ex)
            {
                // The message box blocks the calling thread until it is dismissed, so during a
                // sync the worker waits here before the caller continues.
                MessageBox.Show(ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Start handler. The ping runs first, then the checkbox rule, and only then is the UI
        /// switched to its busy state. A failed check therefore leaves the label, spinner and
        /// button as they were.
        /// </summary>
        private void jm_btn_tongbu_Click(object sender, EventArgs e)
        {
            if (Fun_InsertNet())
            {
                if(Fun_Ckeck())
                {
                    label1.Text = "正在数据同步中，请稍后...";
                    pictureBox1.Visible = true;
                    // The button stays disabled until RunWorkerCompleted re-enables it. This
                    // prevents a second start while the worker runs, and IsBusy below is a second
                    // guard.
                    jm_btn_tongbu.Enabled = false;
                    if (!backgroundWorker1.IsBusy)
                    {
                        backgroundWorker1.RunWorkerAsync();
                    }
                }
                else
                {
                    // Reached when Fun_Ckeck finds no ticked box in panel1; the worker is not
                    // started.
                    MessageBox.Show("请至少选择一个同步的内容！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                // Shown when the ping returns false.
                MessageBox.Show("网络连接失败，请检查网络！");
            }          
        }

    /// <summary>
    /// Worker-thread body. Eight stages run in order, each in its own try: upload, then download,
    /// for shouzhitype, DataZDMX, account and income. On failure every stage calls
    /// ReportProgress(0, tag + message), sets e.Cancel and returns. The tags are typeup, typedown,
    /// sjzdup, sjzddown, accup, accdown, szup and szdown. Boss.TBdate moves forward only after all
    /// stages pass, so a failed run keeps the old date window for the next run. TBFlag updates made
    /// by earlier stages stay in place.
    /// </summary>
    private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            BossDAL bodal = new BossDAL();

            // Data-access objects from dal. zd is used only to count assetsdengji links in the
            // income upload, za serves account, zt serves shouzhitype and zdmx serves DataZDMX.
            assets zd = new dal.assets();
            account za = new dal.account();
            shouzhitype zt = new dal.shouzhitype();
            DataZDMX zdmx = new dal.DataZDMX();

            // All endpoints share the server address and port 9875. Upload stages post to a
            // table-specific URL, and download stages post to geturlcs plus a GetNot suffix.
            string turl = "http://" + DebugFoldClass.ServerIP + ":9875/Income/Income";

            string accurl = "http://" + DebugFoldClass.ServerIP + ":9875/Income/Account";

            string typeurl = "http://" + DebugFoldClass.ServerIP + ":9875/Income/TypeIncome";

            string sjzdurl = "http://" + DebugFoldClass.ServerIP + ":9875/Income/SJZD";

            string geturlcs = "http://" + DebugFoldClass.ServerIP + ":9875/Income";

            // Last sync stamp read from Boss. When it is empty, no AlterDate filter is added, so
            // every row matching wheresj takes part. The download posts send this local copy as
            // _date, while the upload batches read TBdate again from Boss for each post.
            string TBdate = bodal.GetName("TBdate", "");

            //申请同步之后，查询同步进度，有可能用户手动删除系统的TBdate
            if (string.IsNullOrEmpty(TBdate))
            {
                GetUserTongBu userTongBu = new GetUserTongBu();
                userTongBu.Fun_TBAelAccAdd(DebugFoldClass.Userid);
            }

            //同步条件
            string wheresj = " (TBFlag<>'0' and AccFlag<>'Delete' or TBFlag='0' and AccFlag<>'Delete' or TBFlag='1' and AccFlag='Delete') ";

            #region 收支分类同步

            // Stage typeup sends changed shouzhitype rows to typeurl in batches of 100 and applies
            // the server's answer row by row.
            try
            {
            string swheredate1 = "";

            if (!string.IsNullOrEmpty(TBdate))
            {
                // Only rows changed after the last sync are sent. The stamp is compared as a
                // quoted literal, and each stage builds the same filter with its own table name.
                swheredate1 = " and shouzhitype.AlterDate>'" + TBdate + "'";
            }

            // wheresj relies on AND binding tighter than OR. A row passes when AccFlag<>'Delete'
            // and TBFlag is either <>'0' or ='0' (any non-null TBFlag), or when AccFlag='Delete'
            // and TBFlag='1'. A deleted row with TBFlag '0' is left out.
            string sset = zt.TongBuTypeGet("count(*)", "where" + wheresj + swheredate1);
            // The batch count is the ceiling of the row count over 100, and a zero count still
            // gives one batch: 0 gives 1 (an empty batch is posted), 200 gives 2, 250 gives 3.
            // sset is text, so Convert.ToInt32 throws for anything non-numeric and the catch ends
            // the stage.
            int scount = sset == "0" ? 1 : (Convert.ToInt32(sset) % 100 == 0 ? Convert.ToInt32(sset) / 100 : Convert.ToInt32(sset) / 100 + 1);

            // The join with Users adds Users.ServerID as a Userid column on every row. Rows are
            // indexed from 0 up to the count minus one, so this table must hold at least as many
            // rows as the count query returned.
            DataTable TBincome = zt.TongBuTypeFill("shouzhitype.*, Users.ServerID AS Userid", ",Users where " + wheresj + swheredate1);
            // Clone copies only the schema, giving an empty table with the same columns that holds
            // one batch at a time.
            DataTable TBincome1 = TBincome.Clone();

            for (int i = 0; i < scount; i++)
            {
                if (e.Cancel)
                    return;
                // Copies rows from i*100 up to the smaller of i*100+100 and the total. For 250
                // rows the third pass (i=2) copies rows 200 to 249.
                for (int j = i * 100; j < (Convert.ToInt32(sset) > i * 100 + 100 ? i * 100 + 100 : Convert.ToInt32(sset)); j++)
                {
                    // ItemArray copies the values into a new row of TBincome1, because a DataRow
                    // cannot belong to two tables.
                    TBincome1.Rows.Add(TBincome.Rows[j].ItemArray);
                }

                string json = JsonDataTable.ToJson(TBincome1);

                // The batch has already been serialized, and clearing it here means the next pass
                // starts from an empty table.
                TBincome1.Rows.Clear();
                string str = Fun_HttpPost(typeurl, json, bodal.GetName("TBdate", ""));
                // A reply starting with "or" is treated as a server-side failure. It goes to the
                // else branch, which reports it with the typeup tag.
                if (!str.StartsWith("or"))
                {
                    // Each returned row describes one type. NewID, when present, is the key the
                    // server assigned, and typeID is the local key it replaces.
                    DataTable xmp = JsonDataTable.ToDataTable(str);
                    if (xmp.Rows.Count > 0)
                    {
                        // Statements are collected here for IncomeAdd, keyed by SQL text with null
                        // or a parameter array as the value. Dictionary.Add throws
                        // ArgumentException when the same SQL text is added twice, and the stage
                        // catch reports that.
                        Dictionary<string, object> htAIncome = new Dictionary<string, object>();

                        for (int l = 0; l < xmp.Rows.Count; l++)
                        {
                                if (e.Cancel)
                                    return;
                                // The NewID branch renames the type. The shouzhitype row gets the
                                // new key and the other fields, and income.typeID and
                                // budget.shouzhitype entries that pointed at the old key are moved
                                // to the new one. The three statements belong together, so that no
                                // reference is left on the old ID.
                                if (!string.IsNullOrEmpty(xmp.Rows[l]["NewID"].ToString()))
                                {
                                    htAIncome.Add("update shouzhitype set typeID='" + SqlText(xmp.Rows[l]["NewID"]) + "',typeName='" + SqlText(xmp.Rows[l]["typeName"]) + "',typelx=" + SqlNumber(xmp.Rows[l]["typelx"]) + ",typesx=" + SqlNumber(xmp.Rows[l]["typesx"]) + ",flag=" + SqlNumber(xmp.Rows[l]["flag"]) + ",visi='" + SqlText(xmp.Rows[l]["visi"]) + "',DingLv='" + SqlText(xmp.Rows[l]["DingLv"]) + "',AccFlag='" + SqlText(xmp.Rows[l]["AccFlag"]) + "',Img='" + SqlText(xmp.Rows[l]["Img"]) + "' where typeID='" + SqlText(xmp.Rows[l]["typeID"]) + "'", null);
                                    htAIncome.Add("update income set typeID='" + SqlText(xmp.Rows[l]["NewID"]) + "' where typeID='" + SqlText(xmp.Rows[l]["typeID"]) + "'", null);
                                    htAIncome.Add("update budget set shouzhitype='" + SqlText(xmp.Rows[l]["NewID"]) + "' where shouzhitype='" + SqlText(xmp.Rows[l]["typeID"]) + "'", null);
                                }
                                else
                                {
                                    // Without a NewID the row is upserted, with a count by typeID
                                    // choosing update or insert. The count reads the local table
                                    // before any statement of this batch has run, because
                                    // IncomeAdd executes them only after the loop.
                                    string sselset = zt.TongBuTypeGet("count(*)", "where typeID='" + SqlText(xmp.Rows[l]["typeID"]) + "'");

                                    if (sselset != "0")
                                    {
                                        htAIncome.Add("update shouzhitype set typeName='" + SqlText(xmp.Rows[l]["typeName"]) + "',typelx=" + SqlNumber(xmp.Rows[l]["typelx"]) + ",typesx=" + SqlNumber(xmp.Rows[l]["typesx"]) + ",flag=" + SqlNumber(xmp.Rows[l]["flag"]) + ",visi='" + SqlText(xmp.Rows[l]["visi"]) + "',DingLv='" + SqlText(xmp.Rows[l]["DingLv"]) + "',AccFlag='" + SqlText(xmp.Rows[l]["AccFlag"]) + "',Img='" + SqlText(xmp.Rows[l]["Img"]) + "' where typeID='" + SqlText(xmp.Rows[l]["typeID"]) + "'", null);
                                    }
                                    else
                                    {
                                        // The insert also stores the server's AlterDate, while the
                                        // update branch leaves the local AlterDate as it is.
                                        htAIncome.Add("insert into shouzhitype(typeID,typeName,typelx,typesx,flag,visi,AlterDate,AccFlag,DingLv,Img) " +
                                                          "values('" + SqlText(xmp.Rows[l]["typeID"]) + "','" + SqlText(xmp.Rows[l]["typeName"]) + "'," + SqlNumber(xmp.Rows[l]["typelx"]) + "," + SqlNumber(xmp.Rows[l]["typesx"]) + "," + SqlNumber(xmp.Rows[l]["flag"]) + ",'" + SqlText(xmp.Rows[l]["visi"]) + "','" + SqlText(xmp.Rows[l]["AlterDate"]) + "','" + SqlText(xmp.Rows[l]["AccFlag"]) + "','" + SqlText(xmp.Rows[l]["DingLv"]) + "','" + SqlText(xmp.Rows[l]["Img"]) + "')", null);
                                    }
                                }                           
                            }
                            if (e.Cancel)
                                return;
                            // Runs the statements collected for this batch through dal.income,
                            // after every reply row has been turned into SQL.
                            new income().IncomeAdd(htAIncome);
                                    // After each batch, keys ending in S lose that last character,
                                    // e.g. T12S becomes T12. The same cut is made on
                                    // shouzhitype.typeID, income.typeID and budget.shouzhitype, so
                                    // references still match.
                                    new income().UpdateIncome("update shouzhitype set typeID=left(typeID,len(typeID)-1) where typeID like '%S'");
                                    new income().UpdateIncome("update income set typeID=left(typeID,len(typeID)-1) where typeID like '%S'");
                                    new income().UpdateIncome("update budget set shouzhitype=left(shouzhitype,len(shouzhitype)-1) where shouzhitype like '%S'");
                        }
                 }
                else
                {
                    // e.Cancel makes RunWorkerCompleted see Cancelled. The tag shows the user
                    // which stage failed, followed by the server's reply text.
                    e.Cancel = true;
                    backgroundWorker1.ReportProgress(0, "typeup " + str);
                    return;
                }
            }
            }
            catch(Exception ex)
            {
                // Exceptions from the count, JSON, HTTP, SqlNumber or IncomeAdd steps end here and
                // are reported with the same tag.
                backgroundWorker1.ReportProgress(0, "typeup " + ex.Message);
                e.Cancel = true;
                return;
            }

            // Stage typedown sends the typeIDs of local rows that pass the same filter to
            // GetNotType, then upserts whatever type rows the server returns.
            try
            {
                 //获取不同步的数据
                 string swheredate2 = "";

                if (!string.IsNullOrEmpty(TBdate))
                {
                    swheredate2 = " and shouzhitype.AlterDate>'" + TBdate + "'";
                }
                //获取需要更新的数据（新的ID）
                DataTable TBincome11 = zt.TongBuTypeFill("typeID", "where" + wheresj + swheredate2);
                // Only the typeID column is serialized. There is no batching here, so all matching
                // IDs go in one request.
                string json11 = JsonDataTable.ToJson(TBincome11);
                //通过新的ID，更新需要更新的值
                string str11 = Fun_HttpPost(geturlcs + "/GetNotType", json11, TBdate);
                if (!str11.StartsWith("or"))
                {
                    DataTable xmp11 = JsonDataTable.ToDataTable(str11);
                    // An empty reply skips the upsert but still reaches the TBFlag='1' update for
                    // every row matching wheresj.
                    if (xmp11.Rows.Count > 0)
                    {
                        Dictionary<string, object> htIncome11 = new Dictionary<string, object>();
                        if (e.Cancel)
                            return;
                        for (int i = 0; i < xmp11.Rows.Count; i++)
                            {
                                // Upsert by key without NewID handling. The existence check again
                                // sees the table as it was before this set of statements runs.
                                string sselset = zt.TongBuTypeGet("count(*)", "where typeID='" + SqlText(xmp11.Rows[i]["typeID"]) + "'");
                                if (sselset != "0")
                                {
                                    htIncome11.Add("update shouzhitype set typeName='" + SqlText(xmp11.Rows[i]["typeName"]) + "',typelx=" + SqlNumber(xmp11.Rows[i]["typelx"]) + ",typesx=" + SqlNumber(xmp11.Rows[i]["typesx"]) + ",flag=" + SqlNumber(xmp11.Rows[i]["flag"]) + ",visi='" + SqlText(xmp11.Rows[i]["visi"]) + "',DingLv='" + SqlText(xmp11.Rows[i]["DingLv"]) + "',AccFlag='" + SqlText(xmp11.Rows[i]["AccFlag"]) + "',Img='" + SqlText(xmp11.Rows[i]["Img"]) + "' where typeID='" + SqlText(xmp11.Rows[i]["typeID"]) + "'", null);
                                }
                                else
                                {
                                    htIncome11.Add("insert into shouzhitype(typeID,typeName,typelx,typesx,flag,visi,AlterDate,AccFlag,DingLv,Img) " +
                                                      "values('" + SqlText(xmp11.Rows[i]["typeID"]) + "','" + SqlText(xmp11.Rows[i]["typeName"]) + "'," + SqlNumber(xmp11.Rows[i]["typelx"]) + "," + SqlNumber(xmp11.Rows[i]["typesx"]) + "," + SqlNumber(xmp11.Rows[i]["flag"]) + ",'" + SqlText(xmp11.Rows[i]["visi"]) + "','" + SqlText(xmp11.Rows[i]["AlterDate"]) + "','" + SqlText(xmp11.Rows[i]["AccFlag"]) + "','" + SqlText(xmp11.Rows[i]["DingLv"]) + "','" + SqlText(xmp11.Rows[i]["Img"]) + "')", null);
                                }
                            }

                            if (e.Cancel)
                                return;
                            new income().IncomeAdd(htIncome11);
                        }
                        //成功同步后，更改数据为1，下次不必同步
                        new income().UpdateIncome("update shouzhitype set TBFlag='1' where " + wheresj);
                    }
                    else
                    {
                        e.Cancel = true;
                        backgroundWorker1.ReportProgress(0, "typedown " + str11);
                        return;
                    }               
            }

            catch(Exception ex)
            {
                backgroundWorker1.ReportProgress(0, "typedown " + ex.Message);
                e.Cancel = true;
                return;
            }
            #endregion
            #region 大类同步，分支没同步
            // Stage sjzdup uses the same batching of 100 as typeup for DataZDMX, limited to mxID
            // values that sort after '000076'. The comparison is between quoted strings, so it
            // follows text ordering.
            try
            {
                string swheredate3 = "";

                if (!string.IsNullOrEmpty(TBdate))
                {
                    swheredate3 = " and DataZDMX.AlterDate>'" + TBdate + "'";
                }

                // The count and the fill use the same mxID, wheresj and date conditions, so the
                // row indexes used in the copy loop line up with the count.
                string sset = zdmx.TongBuDataZDMXGet("count(*)", "where mxID > '000076' and "+wheresj + swheredate3);
                int scount = sset == "0" ? 1 : (Convert.ToInt32(sset) % 100 == 0 ? Convert.ToInt32(sset) / 100 : Convert.ToInt32(sset) / 100 + 1);

                DataTable TBincome = zdmx.TongBuDataZDMXFill("DataZDMX.*, Users.ServerID AS Userid", ",Users where mxID > '000076' and " + wheresj + swheredate3);
                DataTable TBincome1 = TBincome.Clone();

                for (int i = 0; i < scount; i++)
                {
                    if (e.Cancel)
                        return;
                    for (int j = i * 100; j < (Convert.ToInt32(sset) > i * 100 + 100 ? i * 100 + 100 : Convert.ToInt32(sset)); j++)
                    {
                        TBincome1.Rows.Add(TBincome.Rows[j].ItemArray);
                    }

                    string json = JsonDataTable.ToJson(TBincome1);
                    // DataTable.Clear removes all rows and keeps the columns from Clone, which has
                    // the same effect as Rows.Clear in the other stages.
                    TBincome1.Clear();
                    string str = Fun_HttpPost(sjzdurl, json, bodal.GetName("TBdate", ""));
                    if (!str.StartsWith("or"))
                    {
                        DataTable xmp = JsonDataTable.ToDataTable(str);
                        if (xmp.Rows.Count > 0)
                        {
                            Dictionary<string, object> htIncome = new Dictionary<string, object>();

                            for (int l = 0; l < xmp.Rows.Count; l++)
                            {
                                if (e.Cancel)
                                    return;
                                // A new mxID is pushed to every local column that stores it:
                                // account.bankNameID, three assetsdengji columns, bankaccount.khjb
                                // and three income columns. Leaving one out would keep those rows
                                // pointing at the old key.
                                if (!string.IsNullOrEmpty(xmp.Rows[l]["NewID"].ToString()))
                                {
                                    htIncome.Add("update DataZDMX set mxID='" + SqlText(xmp.Rows[l]["NewID"]) + "',name='" + SqlText(xmp.Rows[l]["name"]) + "',zdID='" + SqlText(xmp.Rows[l]["zdID"]) + "',pxzt=" + SqlNumber(xmp.Rows[l]["pxzt"]) + ",xtmr=" + SqlNumber(xmp.Rows[l]["xtmr"]) + ",typesx=" + SqlNumber(xmp.Rows[l]["typesx"]) + ",AccFlag='" + SqlText(xmp.Rows[l]["AccFlag"]) + "' where mxID='" + SqlText(xmp.Rows[l]["mxID"]) + "'", null);
                                    htIncome.Add("update account set bankNameID='" + SqlText(xmp.Rows[l]["NewID"]) + "' where bankNameID='" + SqlText(xmp.Rows[l]["mxID"]) + "'", null);
                                    htIncome.Add("update assetsdengji set assetstypeID='" + SqlText(xmp.Rows[l]["NewID"]) + "' where assetstypeID='" + SqlText(xmp.Rows[l]["mxID"]) + "'", null);
                                    htIncome.Add("update assetsdengji set laiyuanID='" + SqlText(xmp.Rows[l]["NewID"]) + "' where laiyuanID='" + SqlText(xmp.Rows[l]["mxID"]) + "'", null);
                                    htIncome.Add("update assetsdengji set shiyongzhuangtaiID='" + SqlText(xmp.Rows[l]["NewID"]) + "' where shiyongzhuangtaiID='" + SqlText(xmp.Rows[l]["mxID"]) + "'", null);
                                    htIncome.Add("update bankaccount set khjb='" + SqlText(xmp.Rows[l]["NewID"]) + "' where khjb='" + SqlText(xmp.Rows[l]["mxID"]) + "'", null);
                                    htIncome.Add("update income set shangjia='" + SqlText(xmp.Rows[l]["NewID"]) + "' where shangjia='" + SqlText(xmp.Rows[l]["mxID"]) + "'", null);
                                    htIncome.Add("update income set fukuanfang='" + SqlText(xmp.Rows[l]["NewID"]) + "' where fukuanfang='" + SqlText(xmp.Rows[l]["mxID"]) + "'", null);
                                    htIncome.Add("update income set chengyuan='" + SqlText(xmp.Rows[l]["NewID"]) + "' where chengyuan='" + SqlText(xmp.Rows[l]["mxID"]) + "'", null);
                                }
                                else
                                {
                                    // With no NewID, an existing mxID is updated in place and a
                                    // missing one is inserted with the server's AlterDate.
                                    string sselset = zdmx.TongBuDataZDMXGet("count(*)", "where mxID='" + SqlText(xmp.Rows[l]["mxID"]) + "'");

                                    if (sselset != "0")
                                    {
                                        htIncome.Add("update DataZDMX set name='" + SqlText(xmp.Rows[l]["name"]) + "',zdID='" + SqlText(xmp.Rows[l]["zdID"]) + "',pxzt=" + SqlNumber(xmp.Rows[l]["pxzt"]) + ",xtmr=" + SqlNumber(xmp.Rows[l]["xtmr"]) + ",typesx=" + SqlNumber(xmp.Rows[l]["typesx"]) + ",AccFlag='" + SqlText(xmp.Rows[l]["AccFlag"]) + "' where mxID='" + SqlText(xmp.Rows[l]["mxID"]) + "'", null);
                                    }
                                    else
                                    {
                                        htIncome.Add("insert into DataZDMX(mxID,name,zdID,pxzt,xtmr,AlterDate,AccFlag,typesx) values('" + SqlText(xmp.Rows[l]["mxID"]) + "','" + SqlText(xmp.Rows[l]["name"]) + "','" + SqlText(xmp.Rows[l]["zdID"]) + "'," + SqlNumber(xmp.Rows[l]["pxzt"]) + "," + SqlNumber(xmp.Rows[l]["xtmr"]) + ",'" + SqlText(xmp.Rows[l]["AlterDate"]) + "','" + SqlText(xmp.Rows[l]["AccFlag"]) + "'," + SqlNumber(xmp.Rows[l]["typesx"]) + ")", null);
                                    }
                                }
                            }
                            if (e.Cancel)
                                return;
                            new income().IncomeAdd(htIncome);
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                        backgroundWorker1.ReportProgress(0, "sjzdup " + str);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                backgroundWorker1.ReportProgress(0, "sjzdup " + ex.Message);
                e.Cancel = true;
                return;
            }
            // Stage sjzddown posts every local mxID that matches wheresj and the date filter to
            // GetNotSJZD. It has no mxID bound, unlike the upload.
            try
            {
                //获取不同步的数据
                string swheredate4 = "";

                if (!string.IsNullOrEmpty(TBdate))
                {
                    swheredate4 = " and DataZDMX.AlterDate>'" + TBdate + "'";
                }

                //获取需要更新的数据（新的ID）
                DataTable TBincome11 = zdmx.TongBuDataZDMXFill("mxID", "where "+wheresj + swheredate4);
                string json11 = JsonDataTable.ToJson(TBincome11);
                //通过新的ID，更新需要更新的值
                string str11 = Fun_HttpPost(geturlcs + "/GetNotSJZD", json11, TBdate);
                if (!str11.StartsWith("or"))
                {
                    DataTable xmp11 = JsonDataTable.ToDataTable(str11);
                    if (xmp11.Rows.Count > 0)
                    {
                        Dictionary<string, object> htIncome11 = new Dictionary<string, object>();
                        if (e.Cancel)
                            return;
                        for (int i = 0; i < xmp11.Rows.Count; i++)
                        {
                            // The same upsert as in the upload stage, but without key renaming,
                            // because this reply carries no NewID handling.
                            string sselset = zdmx.TongBuDataZDMXGet("count(*)", "where mxID='" + SqlText(xmp11.Rows[i]["mxID"]) + "'");
                            if (sselset != "0")
                            {
                                htIncome11.Add("update DataZDMX set name='" + SqlText(xmp11.Rows[i]["name"]) + "',zdID='" + SqlText(xmp11.Rows[i]["zdID"]) + "',pxzt=" + SqlNumber(xmp11.Rows[i]["pxzt"]) + ",xtmr=" + SqlNumber(xmp11.Rows[i]["xtmr"]) + ",typesx=" + SqlNumber(xmp11.Rows[i]["typesx"]) + ",AccFlag='" + SqlText(xmp11.Rows[i]["AccFlag"]) + "' where mxID='" + SqlText(xmp11.Rows[i]["mxID"]) + "'", null);
                            }
                            else
                            {
                                htIncome11.Add("insert into DataZDMX(mxID,name,zdID,pxzt,xtmr,AlterDate,AccFlag,typesx) values('" + SqlText(xmp11.Rows[i]["mxID"]) + "','" + SqlText(xmp11.Rows[i]["name"]) + "','" + SqlText(xmp11.Rows[i]["zdID"]) + "'," + SqlNumber(xmp11.Rows[i]["pxzt"]) + "," + SqlNumber(xmp11.Rows[i]["xtmr"]) + ",'" + SqlText(xmp11.Rows[i]["AlterDate"]) + "','" + SqlText(xmp11.Rows[i]["AccFlag"]) + "'," + SqlNumber(xmp11.Rows[i]["typesx"]) + ")", null);
                            }
                        }

                        if (e.Cancel)
                            return;
                        new income().IncomeAdd(htIncome11);
                    }

                    //成功同步后，更改数据为1，下次不必同步
                    new income().UpdateIncome("update DataZDMX set TBFlag='1' where "+wheresj);
                }
                else
                {
                    e.Cancel = true;
                    backgroundWorker1.ReportProgress(0, "sjzddown " + str11);
                    return;
                }
            }
            catch (Exception ex)
            {
                backgroundWorker1.ReportProgress(0, "sjzddown " + ex.Message);
                e.Cancel = true;
                return;
            }
            #endregion

            #region 账户同步
            // Stage accup sends account rows in batches of 100. Unlike the type stages, reply rows
            // whose AccFlag is add are inserted without an existence check.
            try
            {
            string swheredate5 = "";

            if (!string.IsNullOrEmpty(TBdate))
            {
                swheredate5 = " and account.AlterDate>'" + TBdate + "'";
            }

            string sset = za.GetAccountZT("count(*)", "where "+wheresj + swheredate5);
            int scount = sset == "0" ? 1 : (Convert.ToInt32(sset) % 100 == 0 ? Convert.ToInt32(sset) / 100 : Convert.ToInt32(sset) / 100 + 1);

            DataTable TBincome = za.TongBuAccountFill("account.*, Users.ServerID AS Userid", ",Users where " + wheresj + swheredate5);
            DataTable TBincome1 = TBincome.Clone();

            for (int i = 0; i < scount; i++)
                {
                    if (e.Cancel)
                        return;
                for (int j = i * 100; j < (Convert.ToInt32(sset) > i * 100 + 100 ? i * 100 + 100 : Convert.ToInt32(sset)); j++)
                    {
                        TBincome1.Rows.Add(TBincome.Rows[j].ItemArray);
                    }

                    string json = JsonDataTable.ToJson(TBincome1);

                    TBincome1.Rows.Clear();

                    string str = Fun_HttpPost(accurl, json, bodal.GetName("TBdate", ""));

                if (!str.StartsWith("or"))
                {
                    DataTable xmp = JsonDataTable.ToDataTable(str);
                    if (xmp.Rows.Count > 0)
                    {
                        Dictionary<string, object> htIncome = new Dictionary<string, object>();

                        for (int l = 0; l < xmp.Rows.Count; l++)
                        {
                                if (e.Cancel)
                                    return;
                                // Optional date assignments: each becomes ,kaihudate='...' or
                                // ,daoqidate='...' only when the value is non-empty. An empty
                                // server date therefore leaves the stored date untouched instead
                                // of writing ''.
                                string kaihudate = "";
                                string daoqidate = "";
                                if (!string.IsNullOrEmpty(xmp.Rows[l]["kaihudate"].ToString()))
                                {
                                    kaihudate = ",kaihudate='" + SqlText(xmp.Rows[l]["kaihudate"]) + "'";
                                }
                                if (!string.IsNullOrEmpty(xmp.Rows[l]["daoqidate"].ToString()))
                                {
                                    daoqidate = ",daoqidate='" + SqlText(xmp.Rows[l]["daoqidate"]) + "'";
                                }
                                // A NewID comes with NewGLID, and both are written in the same
                                // update. income.account, assetsdengji.ZCaccount,
                                // bankaccount.accountID and GPJiaoYi.account are then moved to the
                                // new key.
                                if (!string.IsNullOrEmpty(xmp.Rows[l]["NewID"].ToString()))
                                {
                                    // nianlilv, cunrunmoney, daoqimoney and Overdraftlinit1 fall
                                    // back to 0 when empty. Vurrentbalance1 is converted directly,
                                    // so an empty value makes Convert.ToDecimal throw
                                    // FormatException and the stage ends through its catch.
                                    htIncome.Add("update account set accountID='" + SqlText(xmp.Rows[l]["NewID"]) + "',glID='" + SqlText(xmp.Rows[l]["NewGLID"]) + "',accounttype='" + SqlText(xmp.Rows[l]["accounttype"]) + "',accountname='" + SqlText(xmp.Rows[l]["accountname"]) + "',bankNameID='" + SqlText(xmp.Rows[l]["bankNameID"]) + "',kaihurenID='" + SqlText(xmp.Rows[l]["kaihurenID"]) + "',chiyourenID='" + SqlText(xmp.Rows[l]["chiyourenID"]) + "'" + kaihudate + "" + daoqidate + ",zhanghao='" + SqlText(xmp.Rows[l]["zhanghao"]) + "',bizhongoneID='" + SqlText(xmp.Rows[l]["bizhongoneID"]) + "',nianlilv=" + (string.IsNullOrEmpty(xmp.Rows[l]["nianlilv"].ToString()) ? 0 : Convert.ToDecimal(xmp.Rows[l]["nianlilv"])) + ",cunqi='" + SqlText(xmp.Rows[l]["cunqi"]) + "',cunrunmoney=" + (string.IsNullOrEmpty(xmp.Rows[l]["cunrunmoney"].ToString()) ? 0 : Convert.ToDecimal(xmp.Rows[l]["cunrunmoney"])) + ",daoqimoney=" + (string.IsNullOrEmpty(xmp.Rows[l]["daoqimoney"].ToString()) ? 0 : Convert.ToDecimal(xmp.Rows[l]["daoqimoney"])) + ",billri='" + SqlText(xmp.Rows[l]["billri"]) + "',Repaymentdate='" + SqlText(xmp.Rows[l]["Repaymentdate"]) + "',Overdraftlinit1=" + (string.IsNullOrEmpty(xmp.Rows[l]["Overdraftlinit1"].ToString()) ? 0 : Convert.ToDecimal(xmp.Rows[l]["Overdraftlinit1"])) + ",Linmitremind='" + SqlText(xmp.Rows[l]["Linmitremind"]) + "',Vurrentbalance1=" + Convert.ToDecimal(xmp.Rows[l]["Vurrentbalance1"]) + ",kongzhi='" + SqlText(xmp.Rows[l]["kongzhi"]) + "',zhsyzt='" + SqlText(xmp.Rows[l]["zhsyzt"]) + "',beizhu='" + SqlText(xmp.Rows[l]["beizhu"]) + "',Flag=" + SqlNumber(xmp.Rows[l]["Flag"]) + ",gplx='" + SqlText(xmp.Rows[l]["gplx"]) + "',AccFlag='" + SqlText(xmp.Rows[l]["AccFlag"]) + "' where accountID='" + SqlText(xmp.Rows[l]["accountID"]) + "'", null);
                                    htIncome.Add("update income set account='" + SqlText(xmp.Rows[l]["NewID"]) + "' where account='" + SqlText(xmp.Rows[l]["accountID"]) + "'", null);
                                    htIncome.Add("update assetsdengji set ZCaccount='" + SqlText(xmp.Rows[l]["NewID"]) + "' where ZCaccount='" + SqlText(xmp.Rows[l]["accountID"]) + "'", null);
                                    htIncome.Add("update bankaccount set accountID='" + SqlText(xmp.Rows[l]["NewID"]) + "' where accountID='" + SqlText(xmp.Rows[l]["accountID"]) + "'", null);
                                    htIncome.Add("update GPJiaoYi set account='" + SqlText(xmp.Rows[l]["NewID"]) + "' where account='" + SqlText(xmp.Rows[l]["accountID"]) + "'", null);

                                }
                                else
                                {
                                    // ToLower makes the match case-insensitive, so Add and ADD
                                    // also take the direct insert.
                                    if (xmp.Rows[l]["AccFlag"].ToString().ToLower() == "add")
                                    {
                                        #region Add

                                        // kai collects optional column names and it collects the
                                        // matching values in the same order. With both dates
                                        // present, ,kaihudate,daoqidate goes on the column list
                                        // and ,'d1','d2' on the value list. With neither, both
                                        // stay empty.
                                        string kai = "";
                                        string it = "";
                                        if (!string.IsNullOrEmpty(xmp.Rows[l]["kaihudate"].ToString()))
                                        {
                                            kai = kai + ",kaihudate";
                                            it = it + ",'" + SqlText(xmp.Rows[l]["kaihudate"]) + "'";
                                        }
                                        if (!string.IsNullOrEmpty(xmp.Rows[l]["daoqidate"].ToString()))
                                        {
                                            kai = kai + ",daoqidate";
                                            it = it + ",'" + SqlText(xmp.Rows[l]["daoqidate"]) + "'";
                                        }

                                        htIncome.Add("insert into account(accountID,glID,accounttype,accountname,bankNameID,kaihurenID,chiyourenID,zhanghao,bizhongoneID,nianlilv,cunqi,cunrunmoney,daoqimoney,billri,Repaymentdate,Overdraftlinit1,Linmitremind,Vurrentbalance1,kongzhi,zhsyzt,beizhu,Flag,gplx,AccFlag,AlterDate" + kai + ") " +
                                                          "values('" + SqlText(xmp.Rows[l]["accountID"]) + "','" + SqlText(xmp.Rows[l]["glID"]) + "','" + SqlText(xmp.Rows[l]["accounttype"]) + "','" + SqlText(xmp.Rows[l]["accountname"]) + "','" + SqlText(xmp.Rows[l]["bankNameID"]) + "','" + SqlText(xmp.Rows[l]["kaihurenID"]) + "','" + SqlText(xmp.Rows[l]["chiyourenID"]) + "','" + SqlText(xmp.Rows[l]["zhanghao"]) + "','" + SqlText(xmp.Rows[l]["bizhongoneID"]) + "'," + (string.IsNullOrEmpty(xmp.Rows[l]["nianlilv"].ToString()) ? 0 : Convert.ToDecimal(xmp.Rows[l]["nianlilv"])) + ",'" + SqlText(xmp.Rows[l]["cunqi"]) + "'," + (string.IsNullOrEmpty(xmp.Rows[l]["cunrunmoney"].ToString()) ? 0 : Convert.ToDecimal(xmp.Rows[l]["cunrunmoney"])) + "," + (string.IsNullOrEmpty(xmp.Rows[l]["daoqimoney"].ToString()) ? 0 : Convert.ToDecimal(xmp.Rows[l]["daoqimoney"])) + ",'" + SqlText(xmp.Rows[l]["billri"]) + "','" + SqlText(xmp.Rows[l]["Repaymentdate"]) + "'," + (string.IsNullOrEmpty(xmp.Rows[l]["Overdraftlinit1"].ToString()) ? 0 : Convert.ToDecimal(xmp.Rows[l]["Overdraftlinit1"])) + ",'" + SqlText(xmp.Rows[l]["Linmitremind"]) + "'," + Convert.ToDecimal(xmp.Rows[l]["Vurrentbalance1"]) + ",'" + SqlText(xmp.Rows[l]["kongzhi"]) + "','" + SqlText(xmp.Rows[l]["zhsyzt"]) + "','" + SqlText(xmp.Rows[l]["beizhu"]) + "'," + SqlNumber(xmp.Rows[l]["Flag"]) + ",'" + SqlText(xmp.Rows[l]["gplx"]) + "','" + SqlText(xmp.Rows[l]["AccFlag"]) + "','" + SqlText(xmp.Rows[l]["AlterDate"]) + "'" + it + ")", null);
                                        #endregion
                                    }
                                    else
                                    {
                                        // Any other AccFlag goes through the existence check by
                                        // accountID and becomes an update or an insert.
                                        string sselset = za.GetAccountZT("count(*)", "where accountID='" + SqlText(xmp.Rows[l]["accountID"]) + "'");

                                        if (sselset != "0")
                                        {
                                            htIncome.Add("update account set glID='" + SqlText(xmp.Rows[l]["glID"]) + "',accounttype='" + SqlText(xmp.Rows[l]["accounttype"]) + "',accountname='" + SqlText(xmp.Rows[l]["accountname"]) + "',bankNameID='" + SqlText(xmp.Rows[l]["bankNameID"]) + "',kaihurenID='" + SqlText(xmp.Rows[l]["kaihurenID"]) + "',chiyourenID='" + SqlText(xmp.Rows[l]["chiyourenID"]) + "'" + kaihudate + "" + daoqidate + ",zhanghao='" + SqlText(xmp.Rows[l]["zhanghao"]) + "',bizhongoneID='" + SqlText(xmp.Rows[l]["bizhongoneID"]) + "',nianlilv=" + (string.IsNullOrEmpty(xmp.Rows[l]["nianlilv"].ToString()) ? 0 : Convert.ToDecimal(xmp.Rows[l]["nianlilv"])) + ",cunqi='" + SqlText(xmp.Rows[l]["cunqi"]) + "',cunrunmoney=" + (string.IsNullOrEmpty(xmp.Rows[l]["cunrunmoney"].ToString()) ? 0 : Convert.ToDecimal(xmp.Rows[l]["cunrunmoney"])) + ",daoqimoney=" + (string.IsNullOrEmpty(xmp.Rows[l]["daoqimoney"].ToString()) ? 0 : Convert.ToDecimal(xmp.Rows[l]["daoqimoney"])) + ",billri='" + SqlText(xmp.Rows[l]["billri"]) + "',Repaymentdate='" + SqlText(xmp.Rows[l]["Repaymentdate"]) + "',Overdraftlinit1=" + (string.IsNullOrEmpty(xmp.Rows[l]["Overdraftlinit1"].ToString()) ? 0 : Convert.ToDecimal(xmp.Rows[l]["Overdraftlinit1"])) + ",Linmitremind='" + SqlText(xmp.Rows[l]["Linmitremind"]) + "',Vurrentbalance1=" + Convert.ToDecimal(xmp.Rows[l]["Vurrentbalance1"]) + ",kongzhi='" + SqlText(xmp.Rows[l]["kongzhi"]) + "',zhsyzt='" + SqlText(xmp.Rows[l]["zhsyzt"]) + "',beizhu='" + SqlText(xmp.Rows[l]["beizhu"]) + "',Flag=" + SqlNumber(xmp.Rows[l]["Flag"]) + ",gplx='" + SqlText(xmp.Rows[l]["gplx"]) + "',AccFlag='" + SqlText(xmp.Rows[l]["AccFlag"]) + "' where accountID='" + SqlText(xmp.Rows[l]["accountID"]) + "'", null);
                                        }
                                        else
                                        {
                                            #region
                                            string kai = "";
                                            string it = "";
                                            if (!string.IsNullOrEmpty(xmp.Rows[l]["kaihudate"].ToString()))
                                            {
                                                kai = kai + ",kaihudate";
                                                it = it + ",'" + SqlText(xmp.Rows[l]["kaihudate"]) + "'";
                                            }
                                            if (!string.IsNullOrEmpty(xmp.Rows[l]["daoqidate"].ToString()))
                                            {
                                                kai = kai + ",daoqidate";
                                                it = it + ",'" + SqlText(xmp.Rows[l]["daoqidate"]) + "'";
                                            }
                                            htIncome.Add("insert into account(accountID,glID,accounttype,accountname,bankNameID,kaihurenID,chiyourenID,zhanghao,bizhongoneID,nianlilv,cunqi,cunrunmoney,daoqimoney,billri,Repaymentdate,Overdraftlinit1,Linmitremind,Vurrentbalance1,kongzhi,zhsyzt,beizhu,Flag,gplx,AccFlag,AlterDate" + kai + ") " +
                                                              "values('" + SqlText(xmp.Rows[l]["accountID"]) + "','" + SqlText(xmp.Rows[l]["glID"]) + "','" + SqlText(xmp.Rows[l]["accounttype"]) + "','" + SqlText(xmp.Rows[l]["accountname"]) + "','" + SqlText(xmp.Rows[l]["bankNameID"]) + "','" + SqlText(xmp.Rows[l]["kaihurenID"]) + "','" + SqlText(xmp.Rows[l]["chiyourenID"]) + "','" + SqlText(xmp.Rows[l]["zhanghao"]) + "','" + SqlText(xmp.Rows[l]["bizhongoneID"]) + "'," + (string.IsNullOrEmpty(xmp.Rows[l]["nianlilv"].ToString()) ? 0 : Convert.ToDecimal(xmp.Rows[l]["nianlilv"])) + ",'" + SqlText(xmp.Rows[l]["cunqi"]) + "'," + (string.IsNullOrEmpty(xmp.Rows[l]["cunrunmoney"].ToString()) ? 0 : Convert.ToDecimal(xmp.Rows[l]["cunrunmoney"])) + "," + (string.IsNullOrEmpty(xmp.Rows[l]["daoqimoney"].ToString()) ? 0 : Convert.ToDecimal(xmp.Rows[l]["daoqimoney"])) + ",'" + SqlText(xmp.Rows[l]["billri"]) + "','" + SqlText(xmp.Rows[l]["Repaymentdate"]) + "'," + (string.IsNullOrEmpty(xmp.Rows[l]["Overdraftlinit1"].ToString()) ? 0 : Convert.ToDecimal(xmp.Rows[l]["Overdraftlinit1"])) + ",'" + SqlText(xmp.Rows[l]["Linmitremind"]) + "'," + Convert.ToDecimal(xmp.Rows[l]["Vurrentbalance1"]) + ",'" + SqlText(xmp.Rows[l]["kongzhi"]) + "','" + SqlText(xmp.Rows[l]["zhsyzt"]) + "','" + SqlText(xmp.Rows[l]["beizhu"]) + "'," + SqlNumber(xmp.Rows[l]["Flag"]) + ",'" + SqlText(xmp.Rows[l]["gplx"]) + "','" + SqlText(xmp.Rows[l]["AccFlag"]) + "','" + SqlText(xmp.Rows[l]["AlterDate"]) + "'" + it + ")", null);
                                            #endregion
                                        }
                                    }
                                }
                            }
                            if (e.Cancel)
                                return;
                            // Runs after the whole reply has been turned into SQL, so the
                            // existence checks above saw none of this batch's changes.
                            new income().IncomeAdd(htIncome);
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                        backgroundWorker1.ReportProgress(0, "accup " + str);
                        return;
                    }
                }

            }
            catch (Exception ex)
            {
                backgroundWorker1.ReportProgress(0, "accup " + ex.Message);
                e.Cancel = true;
                return;
            }
            // Stage accdown posts local accountIDs to GetNotAccount and upserts the returned rows.
            // Empty dates are skipped in the same way as in the upload.
            try
            {
                //获取未同步的账户
                string swheredate6 = "";

                if (!string.IsNullOrEmpty(TBdate))
                {
                    swheredate6 = " and account.AlterDate>'" + TBdate + "'";
                }

                //获取需要更新的account数据（新的ID）
                DataTable TBincome11 = za.TongBuAccountFill("accountID", "where" + wheresj + swheredate6);
                string json11 = JsonDataTable.ToJson(TBincome11);
                //通过新的ID,account，更新需要更新的值
                string str11 = Fun_HttpPost(geturlcs + "/GetNotAccount", json11, TBdate);
                if (!str11.StartsWith("or"))
                {
                    DataTable xmp11 = JsonDataTable.ToDataTable(str11);
                    if (xmp11.Rows.Count > 0)
                    {
                        Dictionary<string, object> htIncome11 = new Dictionary<string, object>();
                        if (e.Cancel)
                            return;
                        for (int i = 0; i < xmp11.Rows.Count; i++)
                        {
                            // No NewID is read here; each returned account is matched on its own
                            // accountID.
                            string sselset = za.GetAccountZT("count(*)", "where accountID='" + SqlText(xmp11.Rows[i]["accountID"]) + "'");
                            if (sselset != "0")
                            {
                                string kaihudate = "";
                                string daoqidate = "";
                                if (!string.IsNullOrEmpty(xmp11.Rows[i]["kaihudate"].ToString()))
                                {
                                    kaihudate = ",kaihudate='" + SqlText(xmp11.Rows[i]["kaihudate"]) + "'";
                                }
                                if (!string.IsNullOrEmpty(xmp11.Rows[i]["daoqidate"].ToString()))
                                {
                                    daoqidate = ",daoqidate='" + SqlText(xmp11.Rows[i]["daoqidate"]) + "'";
                                }
                                htIncome11.Add("update account set glID='" + SqlText(xmp11.Rows[i]["glID"]) + "',accounttype='" + SqlText(xmp11.Rows[i]["accounttype"]) + "',accountname='" + SqlText(xmp11.Rows[i]["accountname"]) + "',bankNameID='" + SqlText(xmp11.Rows[i]["bankNameID"]) + "',kaihurenID='" + SqlText(xmp11.Rows[i]["kaihurenID"]) + "',chiyourenID='" + SqlText(xmp11.Rows[i]["chiyourenID"]) + "'" + kaihudate + "" + daoqidate + ",zhanghao='" + SqlText(xmp11.Rows[i]["zhanghao"]) + "',bizhongoneID='" + SqlText(xmp11.Rows[i]["bizhongoneID"]) + "',nianlilv=" + (string.IsNullOrEmpty(xmp11.Rows[i]["nianlilv"].ToString()) ? 0 : Convert.ToDecimal(xmp11.Rows[i]["nianlilv"])) + ",cunqi='" + SqlText(xmp11.Rows[i]["cunqi"]) + "',cunrunmoney=" + (string.IsNullOrEmpty(xmp11.Rows[i]["cunrunmoney"].ToString()) ? 0 : Convert.ToDecimal(xmp11.Rows[i]["cunrunmoney"])) + ",daoqimoney=" + (string.IsNullOrEmpty(xmp11.Rows[i]["daoqimoney"].ToString()) ? 0 : Convert.ToDecimal(xmp11.Rows[i]["daoqimoney"])) + ",billri='" + SqlText(xmp11.Rows[i]["billri"]) + "',Repaymentdate='" + SqlText(xmp11.Rows[i]["Repaymentdate"]) + "',Overdraftlinit1=" + (string.IsNullOrEmpty(xmp11.Rows[i]["Overdraftlinit1"].ToString()) ? 0 : Convert.ToDecimal(xmp11.Rows[i]["Overdraftlinit1"])) + ",Linmitremind='" + SqlText(xmp11.Rows[i]["Linmitremind"]) + "',Vurrentbalance1=" + Convert.ToDecimal(xmp11.Rows[i]["Vurrentbalance1"]) + ",kongzhi='" + SqlText(xmp11.Rows[i]["kongzhi"]) + "',zhsyzt='" + SqlText(xmp11.Rows[i]["zhsyzt"]) + "',beizhu='" + SqlText(xmp11.Rows[i]["beizhu"]) + "',Flag=" + SqlNumber(xmp11.Rows[i]["Flag"]) + ",gplx='" + SqlText(xmp11.Rows[i]["gplx"]) + "',AccFlag='" + SqlText(xmp11.Rows[i]["AccFlag"]) + "' where accountID='" + SqlText(xmp11.Rows[i]["accountID"]) + "'", null);
                            }
                            else
                            {
                                #region
                                string kai = "";
                                string it = "";
                                if (!string.IsNullOrEmpty(xmp11.Rows[i]["kaihudate"].ToString()))
                                {
                                    kai = kai + ",kaihudate";
                                    it = it + ",'" + SqlText(xmp11.Rows[i]["kaihudate"]) + "'";
                                }
                                if (!string.IsNullOrEmpty(xmp11.Rows[i]["daoqidate"].ToString()))
                                {
                                    kai = kai + ",daoqidate";
                                    it = it + ",'" + SqlText(xmp11.Rows[i]["daoqidate"]) + "'";
                                }
                                htIncome11.Add("insert into account(accountID,glID,accounttype,accountname,bankNameID,kaihurenID,chiyourenID,zhanghao,bizhongoneID,nianlilv,cunqi,cunrunmoney,daoqimoney,billri,Repaymentdate,Overdraftlinit1,Linmitremind,Vurrentbalance1,kongzhi,zhsyzt,beizhu,Flag,gplx,AccFlag,AlterDate" + kai + ") " +
                                                  "values('" + SqlText(xmp11.Rows[i]["accountID"]) + "','" + SqlText(xmp11.Rows[i]["glID"]) + "','" + SqlText(xmp11.Rows[i]["accounttype"]) + "','" + SqlText(xmp11.Rows[i]["accountname"]) + "','" + SqlText(xmp11.Rows[i]["bankNameID"]) + "','" + SqlText(xmp11.Rows[i]["kaihurenID"]) + "','" + SqlText(xmp11.Rows[i]["chiyourenID"]) + "','" + SqlText(xmp11.Rows[i]["zhanghao"]) + "','" + SqlText(xmp11.Rows[i]["bizhongoneID"]) + "'," + (string.IsNullOrEmpty(xmp11.Rows[i]["nianlilv"].ToString()) ? 0 : Convert.ToDecimal(xmp11.Rows[i]["nianlilv"])) + ",'" + SqlText(xmp11.Rows[i]["cunqi"]) + "'," + (string.IsNullOrEmpty(xmp11.Rows[i]["cunrunmoney"].ToString()) ? 0 : Convert.ToDecimal(xmp11.Rows[i]["cunrunmoney"])) + "," + (string.IsNullOrEmpty(xmp11.Rows[i]["daoqimoney"].ToString()) ? 0 : Convert.ToDecimal(xmp11.Rows[i]["daoqimoney"])) + ",'" + SqlText(xmp11.Rows[i]["billri"]) + "','" + SqlText(xmp11.Rows[i]["Repaymentdate"]) + "'," + (string.IsNullOrEmpty(xmp11.Rows[i]["Overdraftlinit1"].ToString()) ? 0 : Convert.ToDecimal(xmp11.Rows[i]["Overdraftlinit1"])) + ",'" + SqlText(xmp11.Rows[i]["Linmitremind"]) + "'," + Convert.ToDecimal(xmp11.Rows[i]["Vurrentbalance1"]) + ",'" + SqlText(xmp11.Rows[i]["kongzhi"]) + "','" + SqlText(xmp11.Rows[i]["zhsyzt"]) + "','" + SqlText(xmp11.Rows[i]["beizhu"]) + "'," + SqlNumber(xmp11.Rows[i]["Flag"]) + ",'" + SqlText(xmp11.Rows[i]["gplx"]) + "','" + SqlText(xmp11.Rows[i]["AccFlag"]) + "','" + SqlText(xmp11.Rows[i]["AlterDate"]) + "'" + it + ")", null);
                                #endregion
                            }
                        }

                        if (e.Cancel)
                            return;
                        new income().IncomeAdd(htIncome11);
                    }

                    //成功同步后，更改数据为1，下次不必同步
                    new income().UpdateIncome("update account set TBFlag='1' where " + wheresj);
                }
                else
                {
                    e.Cancel = true;
                    backgroundWorker1.ReportProgress(0, "accdown " + str11);
                    return;
                }
            }
            catch (Exception ex)
            {
                backgroundWorker1.ReportProgress(0, "accdown " + ex.Message);
                e.Cancel = true;
                return;
            }
            #endregion

            #region 收支同步
            // Stage szup sends income rows in batches of 50 instead of 100. Otherwise it follows
            // the accup flow, with an image column added.
            try
            {
                string swheredate7 = "";

                if (!string.IsNullOrEmpty(TBdate))
                {
                    swheredate7 = " and income.AlterDate>'" + TBdate + "'";
                }

                string sset = new dal.income().TongBuIncomeGet("count(*)", "where " + wheresj + swheredate7);
            // Ceiling over 50: 120 rows give 3 batches (0-49, 50-99, 100-119), and 0 still gives
            // one empty batch.
            int scount = sset == "0" ? 1 : (Convert.ToInt32(sset) % 50 == 0 ? Convert.ToInt32(sset) / 50 : Convert.ToInt32(sset) / 50 + 1);

            DataTable TBincome = new dal.income().TongBuIncomeFill("income.*, Users.ServerID AS Userid", ",Users where " + wheresj + swheredate7);
            DataTable TBincome1 = TBincome.Clone();

                for (int i = 0; i < scount; i++)
                {
                    if (e.Cancel)
                        return;
                    for (int j = i * 50; j < (Convert.ToInt32(sset) > i * 50 + 50 ? i * 50 + 50 : Convert.ToInt32(sset)); j++)
                {
                    TBincome1.Rows.Add(TBincome.Rows[j].ItemArray);
                }

                string json = JsonDataTable.ToJson(TBincome1);

                TBincome1.Rows.Clear();
                    string str = Fun_HttpPost(turl, json, bodal.GetName("TBdate", ""));
                    if (!str.StartsWith("or"))
                {
                    DataTable xmp = JsonDataTable.ToDataTable(str);
                    if (xmp.Rows.Count > 0)
                    {
                        Dictionary<string, object> htIncome = new Dictionary<string, object>();

                        for (int l = 0; l < xmp.Rows.Count; l++)
                        {
                                if (e.Cancel)
                                    return;
                                // img arrives as Base64 text and is decoded to bytes. An empty
                                // value gives an empty array, and text that is not valid Base64
                                // throws FormatException into the stage catch.
                                byte[] byteArray = Convert.FromBase64String(xmp.Rows[l]["img"].ToString());
                    // The bytes are bound as an OleDb LongVarBinary parameter named @PicImg
                    // instead of being joined into the SQL. A new array is built for each row, so
                    // each statement keeps its own parameter set.
                    OleDbParameter[] parms = new OleDbParameter[] { new OleDbParameter("@PicImg", OleDbType.LongVarBinary, byteArray.Length) };
                    parms[0].Value = byteArray;

                                // The NewID branch rewrites the income key and glID. Only when
                                // assetsdengji has rows with the old incomeid does it add the
                                // statement that moves them to the new one.
                                if (!string.IsNullOrEmpty(xmp.Rows[l]["NewID"].ToString()))
                    {
                                    htIncome.Add("update income set ID='" + SqlText(xmp.Rows[l]["NewID"]) + "',glID='" + SqlText(xmp.Rows[l]["NewGLID"]) + "',incomedate='" + SqlText(xmp.Rows[l]["incomedate"]) + "',account='" + SqlText(xmp.Rows[l]["account"]) + "',typeID='" + SqlText(xmp.Rows[l]["typeID"]) + "',incomemoney='" + SqlText(xmp.Rows[l]["incomemoney"]) + "',expensemoney='" + SqlText(xmp.Rows[l]["expensemoney"]) + "',handler='" + SqlText(xmp.Rows[l]["handler"]) + "',accounttypeID='" + SqlText(xmp.Rows[l]["accounttypeID"]) + "',beizhu='" + SqlText(xmp.Rows[l]["beizhu"]) + "',bz='" + SqlText(xmp.Rows[l]["bz"]) + "',beizhuone='" + SqlText(xmp.Rows[l]["beizhuone"]) + "',ywlx='" + SqlText(xmp.Rows[l]["ywlx"]) + "',xmid='" + SqlText(xmp.Rows[l]["xmid"]) + "',shangjia='" + SqlText(xmp.Rows[l]["shangjia"]) + "',fukuanfang='" + SqlText(xmp.Rows[l]["fukuanfang"]) + "',chengyuan='" + SqlText(xmp.Rows[l]["chengyuan"]) + "',AccFlag='" + SqlText(xmp.Rows[l]["AccFlag"]) + "',img=@PicImg where ID='" + SqlText(xmp.Rows[l]["ID"]) + "'", parms);

                                    // Run per row against the local table, before any of this
                                    // batch's statements execute.
                                    string ssr = zd.AssetsGet("count(*)", "where incomeid='" + SqlText(xmp.Rows[l]["ID"]) + "'");
                            if (ssr != "0")
                            {
                                htIncome.Add("update assetsdengji set incomeid='" + SqlText(xmp.Rows[l]["NewID"]) + "' where incomeid='" + SqlText(xmp.Rows[l]["ID"]) + "'", null);
                            }
                        }
                        else
                        {
                            // As in accup, AccFlag add inserts directly, and other flags first
                            // check for an existing ID.
                            if (xmp.Rows[l]["AccFlag"].ToString().ToLower() == "add")
                            {
                                htIncome.Add("insert into income(ID,glID,incomedate,account,typeID,incomemoney,expensemoney,ywlx,handler,accounttypeID,beizhu,bz,beizhuone,xmid,shangjia,fukuanfang,chengyuan,AlterDate,AccFlag,img) " +
                                          "values('" + SqlText(xmp.Rows[l]["ID"]) + "','" + SqlText(xmp.Rows[l]["glID"]) + "','" + SqlText(xmp.Rows[l]["incomedate"]) + "','" + SqlText(xmp.Rows[l]["account"]) + "','" + SqlText(xmp.Rows[l]["typeID"]) + "','" + SqlText(xmp.Rows[l]["incomemoney"]) + "','" + SqlText(xmp.Rows[l]["expensemoney"]) + "','" + SqlText(xmp.Rows[l]["ywlx"]) + "','" + SqlText(xmp.Rows[l]["handler"]) + "','" + SqlText(xmp.Rows[l]["accounttypeID"]) + "','" + SqlText(xmp.Rows[l]["beizhu"]) + "','" + SqlText(xmp.Rows[l]["bz"]) + "','" + SqlText(xmp.Rows[l]["beizhuone"]) + "','" + SqlText(xmp.Rows[l]["xmid"]) + "','" + SqlText(xmp.Rows[l]["shangjia"]) + "','" + SqlText(xmp.Rows[l]["fukuanfang"]) + "','" + SqlText(xmp.Rows[l]["chengyuan"]) + "','" + SqlText(xmp.Rows[l]["AlterDate"]) + "','" + SqlText(xmp.Rows[l]["AccFlag"]) + "',@PicImg)", parms);
                            }
                            else
                            {
                                        string sselset = new dal.income().TongBuIncomeGet("count(*)", "where ID='" + SqlText(xmp.Rows[l]["ID"]) + "'");

                                if (sselset != "0")
                                    {
                                        htIncome.Add("update income set glID='" + SqlText(xmp.Rows[l]["glID"]) + "',incomedate='" + SqlText(xmp.Rows[l]["incomedate"]) + "',account='" + SqlText(xmp.Rows[l]["account"]) + "',typeID='" + SqlText(xmp.Rows[l]["typeID"]) + "',incomemoney='" + SqlText(xmp.Rows[l]["incomemoney"]) + "',expensemoney='" + SqlText(xmp.Rows[l]["expensemoney"]) + "',handler='" + SqlText(xmp.Rows[l]["handler"]) + "',accounttypeID='" + SqlText(xmp.Rows[l]["accounttypeID"]) + "',beizhu='" + SqlText(xmp.Rows[l]["beizhu"]) + "',bz='" + SqlText(xmp.Rows[l]["bz"]) + "',beizhuone='" + SqlText(xmp.Rows[l]["beizhuone"]) + "',ywlx='" + SqlText(xmp.Rows[l]["ywlx"]) + "',xmid='" + SqlText(xmp.Rows[l]["xmid"]) + "',shangjia='" + SqlText(xmp.Rows[l]["shangjia"]) + "',fukuanfang='" + SqlText(xmp.Rows[l]["fukuanfang"]) + "',chengyuan='" + SqlText(xmp.Rows[l]["chengyuan"]) + "',AccFlag='" + SqlText(xmp.Rows[l]["AccFlag"]) + "',img=@PicImg where ID='" + SqlText(xmp.Rows[l]["ID"]) + "'", parms);
                                    }
                                    else
                                    {
                                        htIncome.Add("insert into income(ID,glID,incomedate,account,typeID,incomemoney,expensemoney,ywlx,handler,accounttypeID,beizhu,bz,beizhuone,xmid,shangjia,fukuanfang,chengyuan,AlterDate,AccFlag,img) " +
                                                          "values('" + SqlText(xmp.Rows[l]["ID"]) + "','" + SqlText(xmp.Rows[l]["glID"]) + "','" + SqlText(xmp.Rows[l]["incomedate"]) + "','" + SqlText(xmp.Rows[l]["account"]) + "','" + SqlText(xmp.Rows[l]["typeID"]) + "','" + SqlText(xmp.Rows[l]["incomemoney"]) + "','" + SqlText(xmp.Rows[l]["expensemoney"]) + "','" + SqlText(xmp.Rows[l]["ywlx"]) + "','" + SqlText(xmp.Rows[l]["handler"]) + "','" + SqlText(xmp.Rows[l]["accounttypeID"]) + "','" + SqlText(xmp.Rows[l]["beizhu"]) + "','" + SqlText(xmp.Rows[l]["bz"]) + "','" + SqlText(xmp.Rows[l]["beizhuone"]) + "','" + SqlText(xmp.Rows[l]["xmid"]) + "','" + SqlText(xmp.Rows[l]["shangjia"]) + "','" + SqlText(xmp.Rows[l]["fukuanfang"]) + "','" + SqlText(xmp.Rows[l]["chengyuan"]) + "','" + SqlText(xmp.Rows[l]["AlterDate"]) + "','" + SqlText(xmp.Rows[l]["AccFlag"]) + "',@PicImg)", parms);
                                    }
                                }
                            }
                        }
                            if (e.Cancel)
                                return;
                            // Executes the batch. Image-bearing statements carry their parms
                            // arrays as dictionary values, and the remapping statements carry
                            // null.
                            new income().IncomeAdd(htIncome);
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                        backgroundWorker1.ReportProgress(0, "szup " + str);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                backgroundWorker1.ReportProgress(0, "szup " + ex.Message);
                e.Cancel = true;
                return;
            }
            // Stage szdown posts local income IDs to GetNotIncome and upserts the reply. After it
            // passes, Boss.TBdate is set to DateHelper.GetDate, which ends a successful run.
            try
            {
                string swheredate8 = "";

                if (!string.IsNullOrEmpty(TBdate))
                {
                    swheredate8 = " and income.AlterDate>'" + TBdate + "'";
                }

                //获取不同步的数据
                DataTable TBincome11 = new dal.income().TongBuIncomeFill("ID", "where " + wheresj + swheredate8);
                string json11 = JsonDataTable.ToJson(TBincome11);
                //通过新的ID，更新需要更新的值
                string str11 = Fun_HttpPost(geturlcs + "/GetNotIncome", json11, TBdate);
                if (!str11.StartsWith("or"))
                {
                    DataTable xmp11 = JsonDataTable.ToDataTable(str11);
                    if (xmp11.Rows.Count > 0)
                    {
                        Dictionary<string, object> htIncome11 = new Dictionary<string, object>();
                        if (e.Cancel)
                            return;
                        for (int i = 0; i < xmp11.Rows.Count; i++)
                        {
                            // Each downloaded income row also carries a Base64 image, decoded and
                            // bound the same way as in the upload.
                            byte[] byteArray = Convert.FromBase64String(xmp11.Rows[i]["img"].ToString());
                            OleDbParameter[] parms = new OleDbParameter[] { new OleDbParameter("@PicImg", OleDbType.LongVarBinary, byteArray.Length) };
                            parms[0].Value = byteArray;

                            string sselset = new dal.income().TongBuIncomeGet("count(*)", "where ID='" + SqlText(xmp11.Rows[i]["ID"]) + "'");
                            if (sselset != "0")
                            {
                                htIncome11.Add("update income set glID='" + SqlText(xmp11.Rows[i]["glID"]) + "',incomedate='" + SqlText(xmp11.Rows[i]["incomedate"]) + "',account='" + SqlText(xmp11.Rows[i]["account"]) + "',typeID='" + SqlText(xmp11.Rows[i]["typeID"]) + "',incomemoney='" + SqlText(xmp11.Rows[i]["incomemoney"]) + "',expensemoney='" + SqlText(xmp11.Rows[i]["expensemoney"]) + "',handler='" + SqlText(xmp11.Rows[i]["handler"]) + "',accounttypeID='" + SqlText(xmp11.Rows[i]["accounttypeID"]) + "',beizhu='" + SqlText(xmp11.Rows[i]["beizhu"]) + "',bz='" + SqlText(xmp11.Rows[i]["bz"]) + "',beizhuone='" + SqlText(xmp11.Rows[i]["beizhuone"]) + "',ywlx='" + SqlText(xmp11.Rows[i]["ywlx"]) + "',xmid='" + SqlText(xmp11.Rows[i]["xmid"]) + "',shangjia='" + SqlText(xmp11.Rows[i]["shangjia"]) + "',fukuanfang='" + SqlText(xmp11.Rows[i]["fukuanfang"]) + "',chengyuan='" + SqlText(xmp11.Rows[i]["chengyuan"]) + "',AccFlag='" + SqlText(xmp11.Rows[i]["AccFlag"]) + "',img=@PicImg where ID='" + SqlText(xmp11.Rows[i]["ID"]) + "'", parms);
                            }
                            else
                            {
                                // This is the only insert that writes TBFlag itself, as '1'.
                                // Updates leave TBFlag to the bulk update that follows the block.
                                htIncome11.Add("insert into income(ID,glID,incomedate,account,typeID,incomemoney,expensemoney,ywlx,handler,accounttypeID,beizhu,bz,beizhuone,xmid,shangjia,fukuanfang,chengyuan,AlterDate,AccFlag,img,TBFlag) " +
                                                  "values('" + SqlText(xmp11.Rows[i]["ID"]) + "','" + SqlText(xmp11.Rows[i]["glID"]) + "','" + SqlText(xmp11.Rows[i]["incomedate"]) + "','" + SqlText(xmp11.Rows[i]["account"]) + "','" + SqlText(xmp11.Rows[i]["typeID"]) + "','" + SqlText(xmp11.Rows[i]["incomemoney"]) + "','" + SqlText(xmp11.Rows[i]["expensemoney"]) + "','" + SqlText(xmp11.Rows[i]["ywlx"]) + "','" + SqlText(xmp11.Rows[i]["handler"]) + "','" + SqlText(xmp11.Rows[i]["accounttypeID"]) + "','" + SqlText(xmp11.Rows[i]["beizhu"]) + "','" + SqlText(xmp11.Rows[i]["bz"]) + "','" + SqlText(xmp11.Rows[i]["beizhuone"]) + "','" + SqlText(xmp11.Rows[i]["xmid"]) + "','" + SqlText(xmp11.Rows[i]["shangjia"]) + "','" + SqlText(xmp11.Rows[i]["fukuanfang"]) + "','" + SqlText(xmp11.Rows[i]["chengyuan"]) + "','" + SqlText(xmp11.Rows[i]["AlterDate"]) + "','" + SqlText(xmp11.Rows[i]["AccFlag"]) + "',@PicImg,'1')", parms);
                            }
                        }

                            if (e.Cancel)
                                return;
                            new income().IncomeAdd(htIncome11);
                        }

                        //成功同步后，更改数据为1，下次不必同步
                        new income().UpdateIncome("update income set TBFlag='1' where "+ wheresj);
                    }
                    else
                    {
                        e.Cancel = true;
                        backgroundWorker1.ReportProgress(0, "szdown " + str11);
                        return;
                    }
                }
            
            catch(Exception ex)
            {
                backgroundWorker1.ReportProgress(0, "szdown " + ex.Message);
                e.Cancel = true;
                return;
            }
            #endregion

            //成功申请同步后，更新tbdate日期
            bodal.UpdateBoss("update Boss set TBdate='" + DateHelper.GetDate() + "'");
}

        /// <summary>
        /// Runs on the UI thread because the worker was started from it. Every report in DoWork
        /// uses percentage 0, so each one shows its stage tag and message in a box. Any other
        /// percentage would show nothing.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == 0)
            {
                MessageBox.Show(e.UserState.ToString());
            }
        }

        /// <summary>
        /// Success needs both no Error and no Cancelled. Cancelled mirrors the e.Cancel that
        /// DoWork's failure paths set, so a stage failure shows the failure text even though no
        /// exception left the worker.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null && !e.Cancelled)
            {
                label1.Text = "同步成功！";
                // Kept for FormClosing, which turns it into DialogResult.OK.
                SFTongBu = true;
            }
            else
            {
                label1.Text = "同步失败！";
            }
            // The spinner is hidden and the button is re-enabled after both outcomes.
            pictureBox1.Visible = false;
            jm_btn_tongbu.Enabled = true;
        }

        /// <summary>
        /// CancelAsync is allowed because the designer sets WorkerSupportsCancellation, and it only
        /// raises the worker's cancellation request. Removing the completed handler stops a run
        /// that ends after closing from writing to this form's controls. DialogResult becomes OK
        /// when any run in this form's lifetime succeeded.
        /// </summary>
        private void FrmTongBu_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.backgroundWorker1.CancelAsync();
            this.backgroundWorker1.RunWorkerCompleted -= backgroundWorker1_RunWorkerCompleted;
            if (SFTongBu)
                this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Copies the select-all state onto the three panel boxes, including the two the designer
        /// disables. The select-all box itself is hidden by the designer.
        /// </summary>
        private void jm_ckbox_quanxuan_Click(object sender, EventArgs e)
        {
            this.jm_ckbox_sz.Checked = this.jm_ckbox_quanxuan.Checked;
            this.jm_ckbox_ass.Checked =  this.jm_ckbox_quanxuan.Checked;
            this.jm_ckbox_gp.Checked = this.jm_ckbox_quanxuan.Checked;
        }

        /// <summary>
        /// Shared Click handler for all three panel boxes. Select-all becomes checked only when
        /// every box in panel1 is checked. With the designer defaults (only jm_ckbox_sz checked) it
        /// is cleared.
        /// </summary>
        private void jm_ckbox_sz_Click(object sender, EventArgs e)
        {
            bool SFQuanXuan = true;
            // Stops at the first unchecked box, which gives the same result as checking all of
            // them.
            foreach (JMCheckBox jmc in panel1.Controls)
            {
                if(!jmc.Checked)
                {
                    SFQuanXuan=false;
                    break;
                }
            }
            if(!SFQuanXuan)
            {
                jm_ckbox_quanxuan.Checked = false;
            }
            else
            {
                jm_ckbox_quanxuan.Checked = true;
            }
        }
    }
}
