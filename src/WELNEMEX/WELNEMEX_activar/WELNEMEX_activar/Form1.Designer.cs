namespace EMdasArray
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.shotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tSNToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nodosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uTMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.abrirShotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.abrirShot3DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.guardarShotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.guardarShot3DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.infoTSNToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cortarTSNToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restarTSNToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verTSNToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.infoNodosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertirNodosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restarNodosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verNodosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.convertirUTMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelInicio = new System.Windows.Forms.Label();
            this.Inicio = new System.Windows.Forms.DateTimePicker();
            this.labelFinal = new System.Windows.Forms.Label();
            this.Final = new System.Windows.Forms.DateTimePicker();
            this.labelLon = new System.Windows.Forms.Label();
            this.textBoxLon = new System.Windows.Forms.TextBox();
            this.labelLat = new System.Windows.Forms.Label();
            this.textBoxLat = new System.Windows.Forms.TextBox();
            this.textBoxSalida = new System.Windows.Forms.TextBox();
            this.panelGrafica = new System.Windows.Forms.Panel();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.shotToolStripMenuItem,
            this.tSNToolStripMenuItem,
            this.nodosToolStripMenuItem,
            this.uTMToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(900, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // shotToolStripMenuItem
            // 
            this.shotToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.abrirShotToolStripMenuItem,
            this.abrirShot3DToolStripMenuItem,
            this.guardarShotToolStripMenuItem,
            this.guardarShot3DToolStripMenuItem});
            this.shotToolStripMenuItem.Name = "shotToolStripMenuItem";
            this.shotToolStripMenuItem.Text = "Shot";
            // 
            // abrirShotToolStripMenuItem
            // 
            this.abrirShotToolStripMenuItem.Name = "abrirShotToolStripMenuItem";
            this.abrirShotToolStripMenuItem.Text = "Abrir shot...";
            this.abrirShotToolStripMenuItem.Click += new System.EventHandler(this.abrirShotToolStripMenuItem_Click);
            // 
            // abrirShot3DToolStripMenuItem
            // 
            this.abrirShot3DToolStripMenuItem.Name = "abrirShot3DToolStripMenuItem";
            this.abrirShot3DToolStripMenuItem.Text = "Abrir shot 3D...";
            this.abrirShot3DToolStripMenuItem.Click += new System.EventHandler(this.abrirShot3DToolStripMenuItem_Click);
            // 
            // guardarShotToolStripMenuItem
            // 
            this.guardarShotToolStripMenuItem.Name = "guardarShotToolStripMenuItem";
            this.guardarShotToolStripMenuItem.Text = "Guardar shot...";
            this.guardarShotToolStripMenuItem.Click += new System.EventHandler(this.guardarShotToolStripMenuItem_Click);
            // 
            // guardarShot3DToolStripMenuItem
            // 
            this.guardarShot3DToolStripMenuItem.Name = "guardarShot3DToolStripMenuItem";
            this.guardarShot3DToolStripMenuItem.Text = "Guardar shot 3D...";
            this.guardarShot3DToolStripMenuItem.Click += new System.EventHandler(this.guardarShot3DToolStripMenuItem_Click);
            // 
            // tSNToolStripMenuItem
            // 
            this.tSNToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.infoTSNToolStripMenuItem,
            this.cortarTSNToolStripMenuItem,
            this.restarTSNToolStripMenuItem,
            this.verTSNToolStripMenuItem});
            this.tSNToolStripMenuItem.Name = "tSNToolStripMenuItem";
            this.tSNToolStripMenuItem.Text = "TSN";
            // 
            // infoTSNToolStripMenuItem
            // 
            this.infoTSNToolStripMenuItem.Name = "infoTSNToolStripMenuItem";
            this.infoTSNToolStripMenuItem.Text = "Info...";
            this.infoTSNToolStripMenuItem.Click += new System.EventHandler(this.infoTSNToolStripMenuItem_Click);
            // 
            // cortarTSNToolStripMenuItem
            // 
            this.cortarTSNToolStripMenuItem.Name = "cortarTSNToolStripMenuItem";
            this.cortarTSNToolStripMenuItem.Text = "Cortar...";
            this.cortarTSNToolStripMenuItem.Click += new System.EventHandler(this.cortarTSNToolStripMenuItem_Click);
            // 
            // restarTSNToolStripMenuItem
            // 
            this.restarTSNToolStripMenuItem.Name = "restarTSNToolStripMenuItem";
            this.restarTSNToolStripMenuItem.Text = "Restar...";
            this.restarTSNToolStripMenuItem.Click += new System.EventHandler(this.restarTSNToolStripMenuItem_Click);
            // 
            // verTSNToolStripMenuItem
            // 
            this.verTSNToolStripMenuItem.Name = "verTSNToolStripMenuItem";
            this.verTSNToolStripMenuItem.Text = "Ver...";
            this.verTSNToolStripMenuItem.Click += new System.EventHandler(this.verTSNToolStripMenuItem_Click);
            // 
            // nodosToolStripMenuItem
            // 
            this.nodosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.infoNodosToolStripMenuItem,
            this.convertirNodosToolStripMenuItem,
            this.restarNodosToolStripMenuItem,
            this.verNodosToolStripMenuItem});
            this.nodosToolStripMenuItem.Name = "nodosToolStripMenuItem";
            this.nodosToolStripMenuItem.Text = "Nodos";
            // 
            // infoNodosToolStripMenuItem
            // 
            this.infoNodosToolStripMenuItem.Name = "infoNodosToolStripMenuItem";
            this.infoNodosToolStripMenuItem.Text = "Info...";
            this.infoNodosToolStripMenuItem.Click += new System.EventHandler(this.infoNodosToolStripMenuItem_Click);
            // 
            // convertirNodosToolStripMenuItem
            // 
            this.convertirNodosToolStripMenuItem.Name = "convertirNodosToolStripMenuItem";
            this.convertirNodosToolStripMenuItem.Text = "Convertir a TSN...";
            this.convertirNodosToolStripMenuItem.Click += new System.EventHandler(this.convertirNodosToolStripMenuItem_Click);
            // 
            // restarNodosToolStripMenuItem
            // 
            this.restarNodosToolStripMenuItem.Name = "restarNodosToolStripMenuItem";
            this.restarNodosToolStripMenuItem.Text = "Restar...";
            this.restarNodosToolStripMenuItem.Click += new System.EventHandler(this.restarNodosToolStripMenuItem_Click);
            // 
            // verNodosToolStripMenuItem
            // 
            this.verNodosToolStripMenuItem.Name = "verNodosToolStripMenuItem";
            this.verNodosToolStripMenuItem.Text = "Ver...";
            this.verNodosToolStripMenuItem.Click += new System.EventHandler(this.verNodosToolStripMenuItem_Click);
            // 
            // uTMToolStripMenuItem
            // 
            this.uTMToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.convertirUTMToolStripMenuItem});
            this.uTMToolStripMenuItem.Name = "uTMToolStripMenuItem";
            this.uTMToolStripMenuItem.Text = "UTM";
            // 
            // convertirUTMToolStripMenuItem
            // 
            this.convertirUTMToolStripMenuItem.Name = "convertirUTMToolStripMenuItem";
            this.convertirUTMToolStripMenuItem.Text = "Convertir";
            this.convertirUTMToolStripMenuItem.Click += new System.EventHandler(this.convertirUTMToolStripMenuItem_Click);
            // 
            // labelInicio
            // 
            this.labelInicio.AutoSize = true;
            this.labelInicio.Location = new System.Drawing.Point(12, 36);
            this.labelInicio.Name = "labelInicio";
            this.labelInicio.Text = "Inicio";
            // 
            // Inicio
            // 
            this.Inicio.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.Inicio.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.Inicio.Location = new System.Drawing.Point(55, 33);
            this.Inicio.Name = "Inicio";
            this.Inicio.ShowUpDown = true;
            this.Inicio.Size = new System.Drawing.Size(150, 20);
            // 
            // labelFinal
            // 
            this.labelFinal.AutoSize = true;
            this.labelFinal.Location = new System.Drawing.Point(220, 36);
            this.labelFinal.Name = "labelFinal";
            this.labelFinal.Text = "Final";
            // 
            // Final
            // 
            this.Final.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.Final.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.Final.Location = new System.Drawing.Point(260, 33);
            this.Final.Name = "Final";
            this.Final.ShowUpDown = true;
            this.Final.Size = new System.Drawing.Size(150, 20);
            // 
            // labelLon
            // 
            this.labelLon.AutoSize = true;
            this.labelLon.Location = new System.Drawing.Point(430, 36);
            this.labelLon.Name = "labelLon";
            this.labelLon.Text = "Longitud";
            // 
            // textBoxLon
            // 
            this.textBoxLon.Location = new System.Drawing.Point(485, 33);
            this.textBoxLon.Name = "textBoxLon";
            this.textBoxLon.Size = new System.Drawing.Size(90, 20);
            // 
            // labelLat
            // 
            this.labelLat.AutoSize = true;
            this.labelLat.Location = new System.Drawing.Point(590, 36);
            this.labelLat.Name = "labelLat";
            this.labelLat.Text = "Latitud";
            // 
            // textBoxLat
            // 
            this.textBoxLat.Location = new System.Drawing.Point(640, 33);
            this.textBoxLat.Name = "textBoxLat";
            this.textBoxLat.Size = new System.Drawing.Size(90, 20);
            // 
            // textBoxSalida
            // 
            this.textBoxSalida.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.textBoxSalida.Location = new System.Drawing.Point(12, 65);
            this.textBoxSalida.Multiline = true;
            this.textBoxSalida.Name = "textBoxSalida";
            this.textBoxSalida.ReadOnly = true;
            this.textBoxSalida.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxSalida.Size = new System.Drawing.Size(300, 523);
            this.textBoxSalida.WordWrap = false;
            // 
            // panelGrafica
            // 
            this.panelGrafica.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelGrafica.BackColor = System.Drawing.Color.White;
            this.panelGrafica.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelGrafica.Location = new System.Drawing.Point(320, 65);
            this.panelGrafica.Name = "panelGrafica";
            this.panelGrafica.Size = new System.Drawing.Size(568, 523);
            this.panelGrafica.Paint += new System.Windows.Forms.PaintEventHandler(this.panelGrafica_Paint);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.panelGrafica);
            this.Controls.Add(this.textBoxSalida);
            this.Controls.Add(this.textBoxLat);
            this.Controls.Add(this.labelLat);
            this.Controls.Add(this.textBoxLon);
            this.Controls.Add(this.labelLon);
            this.Controls.Add(this.Final);
            this.Controls.Add(this.labelFinal);
            this.Controls.Add(this.Inicio);
            this.Controls.Add(this.labelInicio);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "EMdasArray";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem shotToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tSNToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nodosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uTMToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem abrirShotToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem abrirShot3DToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem guardarShotToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem guardarShot3DToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem infoTSNToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cortarTSNToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem restarTSNToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verTSNToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem infoNodosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem convertirNodosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem restarNodosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verNodosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem convertirUTMToolStripMenuItem;
        private System.Windows.Forms.Label labelInicio;
        private System.Windows.Forms.DateTimePicker Inicio;
        private System.Windows.Forms.Label labelFinal;
        private System.Windows.Forms.DateTimePicker Final;
        private System.Windows.Forms.Label labelLon;
        private System.Windows.Forms.TextBox textBoxLon;
        private System.Windows.Forms.Label labelLat;
        private System.Windows.Forms.TextBox textBoxLat;
        private System.Windows.Forms.TextBox textBoxSalida;
        private System.Windows.Forms.Panel panelGrafica;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
