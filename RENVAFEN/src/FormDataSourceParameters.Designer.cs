using System.Windows.Forms;

#region Using directives

using System.ComponentModel;

#endregion

namespace RENVAFEN
{
	/// <summary>
	/// Summary description for FormDataSourceParameters.
	/// </summary>
	public partial class FormDataSourceParameters
	{
		#region Windows Form Designer generated code

		private IContainer components;

		#region private void InitializeComponent()
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._parameter_layout = new DevExpress.XtraLayout.LayoutControl();
			this._parameter_layout_group = new DevExpress.XtraLayout.LayoutControlGroup();
			this._error_provider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this._parameter_layout)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._parameter_layout_group)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._error_provider)).BeginInit();
			this.SuspendLayout();
			// 
			// _parameter_layout
			// 
			this._parameter_layout.AllowCustomizationMenu = false;
			this._parameter_layout.Location = new System.Drawing.Point(8, 117);
			this._parameter_layout.Name = "_parameter_layout";
			this._parameter_layout.Root = this._parameter_layout_group;
			this._parameter_layout.Size = new System.Drawing.Size(620, 288);
			this._parameter_layout.TabIndex = 5;
			// 
			// mParameterLayoutGroup
			// 
			this._parameter_layout_group.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this._parameter_layout_group.AppearanceGroup.Options.UseFont = true;
			this._parameter_layout_group.CustomizationFormText = "Data source parameters";
			this._parameter_layout_group.Location = new System.Drawing.Point(0, 0);
			this._parameter_layout_group.Name = "mParameterLayoutGroup";
			this._parameter_layout_group.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
			this._parameter_layout_group.Size = new System.Drawing.Size(620, 288);
			this._parameter_layout_group.Text = "Data source parameters";
			// 
			// _error_provider
			// 
			this._error_provider.ContainerControl = this;
			// 
			// FormDataSourceParameters
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(634, 455);
			this.Controls.Add(this._parameter_layout);
			this.Name = "FormDataSourceParameters";
			this.Controls.SetChildIndex(this._parameter_layout, 0);
			((System.ComponentModel.ISupportInitialize)(this._parameter_layout)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._parameter_layout_group)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._error_provider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		private DevExpress.XtraLayout.LayoutControl _parameter_layout;
		private DevExpress.XtraLayout.LayoutControlGroup _parameter_layout_group;
		
		private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider _error_provider;
		#endregion
	}
}
