/*
 * Shows a settings dialog that copies the machine-translation, dictionary and example-sentence
 * service choices between a cloned system configuration and its check boxes and radio buttons.
 * Callers reach one shared form through Instance. Closing the form only hides it, and each time it
 * becomes visible Init loads a fresh clone, so choices left unsaved are dropped. When OK is
 * pressed, Save copies the controls into that clone, SystemConfigManager.SaveConfig persists it,
 * and the form hides again.
 */
using System;
using System.Windows.Forms;
using Valdavia.Common.Data;
using Valdavia.Common.Service;
using Valdavia.Framework.Controls;
using System.Drawing;
namespace Valdavia.VstoAddin.Vsto
{
    public partial class FrmNetResConfig : ICatWindowEx
    {
        /// <summary>
        /// Created on first access to Instance and reused for every later showing.
        /// </summary>
        private static FrmNetResConfig _instance;
        /// <summary>
        /// Holds the clone taken in Init, and Save writes into it, so Save must not run before Init
        /// has run at least once.
        /// </summary>
        private SystemConfigData _SystemConfig;
        /// <summary>
        /// Color of the single separator line that panel5_Paint draws along the top of the button
        /// strip.
        /// </summary>
        private Color borderColor=Color.FromArgb(211,214,216);
        public FrmNetResConfig()
        {
            InitializeComponent();

            // Closing is turned into hiding, and becoming visible triggers a reload; together
            // these let one form be shown many times.
            this.FormClosing += FrmNetResConfig_FormClosing;
            this.VisibleChanged += FrmNetResConfig_VisibleChanged;
        }


        void FrmNetResConfig_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                Init();
            }
        }

        void FrmNetResConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close keeps the form from being disposed, so Instance can show it
            // again later.
            e.Cancel = true;
            this.Hide();
        }

        public static FrmNetResConfig Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FrmNetResConfig();
                }
                return _instance;
            }
        }

        public SystemConfigData SystemConfig { get => _SystemConfig; set => _SystemConfig = value; }

        public void Save()
        {
            // Each ticked box adds its HtmlMarkEnum value. Init reads these values back with a
            // bitwise AND, so they are used as separate bit flags. With no box ticked, HtmlMark is
            // saved as 0.
            int term = ckbTerm.Checked ? (int)HtmlMarkEnum.TermHtmlMark : 0; int translate = ckbTranslate.Checked ? (int)HtmlMarkEnum.TranslateHtmlMark : 0; int sentence = ckbSent.Checked ? (int)HtmlMarkEnum.SentenceHtmlMark : 0;
            SystemConfig.TranslationEngine.HtmlMark = term + translate + sentence;
            SystemConfig.TranslationEngine.IsAutoSearch = ckbAutoSearch.Checked;
            // Dictionary codes are Youdao 1, Aiciba 2 and QianYi 4, the same mapping Init uses. If
            // no button is checked, the cloned value is left as it was.
            if (rbtnYoudaoDic.Checked)
            {
                SystemConfig.TranslationEngine.NetworkMeaning = 1;
            }
            else if (rbtnQianYiDict.Checked)
            {
                SystemConfig.TranslationEngine.NetworkMeaning = 4;
            }
            else if (rbtnAicibaDict.Checked)
            {
                SystemConfig.TranslationEngine.NetworkMeaning = 2;
            }

            // Machine-translation codes run Google 1, Bing 2, Youdao 3, Excite 4 and Naver 5,
            // matching Init.
            if (rbtnGoogle.Checked)
            {
                SystemConfig.TranslationEngine.MachineTranslation = 1;
            }
            else if (rbtnBiYing.Checked)
            {
                SystemConfig.TranslationEngine.MachineTranslation = 2;
            }
            else if (rbtnYoudao.Checked)
            {
                SystemConfig.TranslationEngine.MachineTranslation = 3;
            }
            else if (rbExcite.Checked)
            {
                SystemConfig.TranslationEngine.MachineTranslation = 4;
            }
            else if (rbNaver.Checked)
            {
                SystemConfig.TranslationEngine.MachineTranslation = 5;
            }

            // Example-sentence codes are Youdao 1, AiCiba 2, JuKu 3 and Qianyi 4, matching Init.
            if (rbtnYoudaoSent.Checked)
            {
                SystemConfig.TranslationEngine.ReferenceExample = 1;
            }
            else if (rbtnQianyiSent.Checked)
            {
                SystemConfig.TranslationEngine.ReferenceExample = 4;
            }
            else if (rbtnJuKuSent.Checked)
            {
                SystemConfig.TranslationEngine.ReferenceExample = 3;

            }
            else if (rbtnAiCibaSent.Checked)
            {
                SystemConfig.TranslationEngine.ReferenceExample = 2;
            }
        }

        public void Init()
        {
            // Edits go into a clone, so the live configuration changes only when btnOk_Click
            // passes the clone to SaveConfig.
            SystemConfig = SystemConfigManager.Instance.GetCloneSystemConfig();
            var htmlMark = SystemConfig.TranslationEngine.HtmlMark;
            ckbTerm.Checked = (htmlMark & (int)HtmlMarkEnum.TermHtmlMark) > 0;
            ckbTranslate.Checked = (htmlMark & (int)HtmlMarkEnum.TranslateHtmlMark) > 0;
            ckbSent.Checked = (htmlMark & (int)HtmlMarkEnum.SentenceHtmlMark) > 0;
            ckbAutoSearch.Checked = SystemConfig.TranslationEngine.IsAutoSearch;
            // A stored code outside the known ones checks no new button, so whatever was checked
            // at an earlier showing stays checked.
            if (SystemConfig.TranslationEngine.NetworkMeaning == 1)
            {
                rbtnYoudaoDic.Checked = true;
            }
            else if (SystemConfig.TranslationEngine.NetworkMeaning == 4)
            {
                rbtnQianYiDict.Checked = true;
            }
            else if (SystemConfig.TranslationEngine.NetworkMeaning == 2)
            {
                rbtnAicibaDict.Checked = true;

            }
            if (SystemConfig.TranslationEngine.MachineTranslation == 1)
            {
                rbtnGoogle.Checked = true;
            }
            else if (SystemConfig.TranslationEngine.MachineTranslation == 2)
            {
                rbtnBiYing.Checked = true;
            }
            else if (SystemConfig.TranslationEngine.MachineTranslation == 3)
            {
                rbtnYoudao.Checked = true;
            }
            else if (SystemConfig.TranslationEngine.MachineTranslation == 4)
            {
                rbExcite.Checked = true;
            }
            else if (SystemConfig.TranslationEngine.MachineTranslation == 5)
            {
                rbNaver.Checked = true;
            }
            if (SystemConfig.TranslationEngine.ReferenceExample == 1)
            {
                rbtnYoudaoSent.Checked = true;
            }
            else if (SystemConfig.TranslationEngine.ReferenceExample == 4)
            {
                rbtnQianyiSent.Checked = true;
            }
            else if (SystemConfig.TranslationEngine.ReferenceExample == 3)
            {
                rbtnJuKuSent.Checked = true;

            }
            else if (SystemConfig.TranslationEngine.ReferenceExample == 2)
            {
                rbtnAiCibaSent.Checked = true;
            }
        }

        private void FrmNetResConfig_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Save must run before SaveConfig so the clone holds the on-screen choices. The later
        /// Close only hides the form because of the FormClosing handler.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Save();
            SystemConfigManager.Instance.SaveConfig(this.SystemConfig);
          
            this.Close();
        }

        private void panel5_Paint(object sender, PaintEventArgs e)
        {
            // Only the top edge gets a width of 1 with a solid style. The other three edges are
            // set to width 0 and None, so only one line is drawn above the OK button.
            ControlPaint.DrawBorder(e.Graphics, panel5.ClientRectangle, borderColor, 0, ButtonBorderStyle.None, borderColor, 1, ButtonBorderStyle.Solid, borderColor, 0, ButtonBorderStyle.None, borderColor, 0, ButtonBorderStyle.None);
        }
    }
}
