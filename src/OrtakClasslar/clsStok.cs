/*
 * Gives one shared instance that reads stock figures for the current user's firm and depot, and
 * styles stock grids. Both quantity methods put the firm code into the object name and filter by
 * depot and item ID. TabloTasarim sets each column's header and width from its position in the
 * table.
 */
using QUADETOR;
using System.Data;
using System.Windows.Forms;
namespace QUADETOR.OrtakClasslar
{
	internal class clsStok
	{
		private static clsStok _ornek;

		private static object _kilit = new object();

		public static clsStok Ornekle
		{
			get
			{
				// The lock makes concurrent first calls create only one instance.
				lock (_kilit) {
					if (_ornek == null)
						_ornek = new clsStok();
					return _ornek;
				}

			}
		}

		public double urunMiktari(int ItemID)
		{
			// Sums unit counts from the firm's own stock view.
			return clsExtension._ToDoubleR(MyConnect.Ornekle.ExecuteScalar(clsTools.YouConnect, string.Format("SELECT SUM([BIRIM ADET]) FROM dbo.LANRERO_VW_{0}_STOK "
				+ "WHERE AMBAR_ID = {1} AND ITEM_ID = {2}", clsTools.User.firmaBilgileri.FirmaKodu, clsTools.User.ambarBilgileri.DEPO_ID, ItemID), CommandType.Text));
		}

		public double urunKritikMiktari(int ItemID)
		{
			// ExecuteScalar yields only the first row's MIKTAR if several rows match.
			return clsExtension._ToDoubleR(MyConnect.Ornekle.ExecuteScalar(clsTools.YouConnect, string.Format("select MIKTAR from LANRERO_{0}_KRITIK_STOK "
				+ "WHERE AMBAR_ID = {1} AND ITEM_ID = {2}", clsTools.User.firmaBilgileri.FirmaKodu, clsTools.User.ambarBilgileri.DEPO_ID, ItemID), CommandType.Text));
		}

		public DataGridTableStyle TabloTasarim(DataTable _dt, bool kritik)
		{
			DataGridTableStyle _grid = new DataGridTableStyle();

			// The style applies only to a table with this name.
			_grid.MappingName = _dt.TableName;

			int i = 0;
			
			foreach (DataColumn _column in _dt.Columns)
			{
				DataGridTextBoxColumn stylo = new DataGridTextBoxColumn();

				if (i == 0)
				{
					stylo.HeaderText = "KODU";
					stylo.Width = 50;
				}
				else if (i == 1) 
				{ 
					stylo.Width = 70;
					stylo.HeaderText = "AÇIKLAMASI";
				}
				else if (i == 2) 
				{
					stylo.Width = 40;
					stylo.HeaderText = "DM";
				}
				else if (i == 3)
				{
					stylo.HeaderText = "IM";
					stylo.Width = 40;
				}
				else if(i == 4 && kritik)
				{
					stylo.HeaderText = "KM";
					stylo.Width = 40;
				}
				else if (i == 5)
				{
					stylo.HeaderText = "GM";
					stylo.Width = 40;
				}


                stylo.MappingName = _column.ColumnName;

				_grid.GridColumnStyles.Add(stylo);

                i += 1;
			}

			return _grid;
		}

	}
}
