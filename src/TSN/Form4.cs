/*
 * Small window with a progress bar. setProgress maps a 0–1 fraction onto the bar's Maximum (0.25
 * of 100 gives 25) and repaints at once.
 */
using System;
using System.Windows.Forms;

namespace EMdasArray
{
    public partial class Form4 : Form
    {
        public Form4()
        {
            InitializeComponent();
        }

        //avance: fracción leída, de 0 a 1
        public void setProgress(double avance)
        {
            progressBar1.Value = (int)(avance * progressBar1.Maximum);
            progressBar1.Refresh();
        }
    }
}
