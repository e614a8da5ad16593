/*
 * Removes a stop from a load's stops grid and renumbers the remaining stops from 1. It works
 * whether the grid is bound to a DataTable or to a List<Load.Stop>. The constructor does the work:
 * it picks a branch by the data source's type and rebinds the grid to the new rows. It then puts
 * the current cell back at the clicked position when that row still exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Data.Sql;

namespace ELNEBEX.BusinessLogic.delete
{
    public class loadStopsDelete
    {
        /// <summary>
        /// Returns a new table and leaves currentDataSource untouched. A blank stop number keeps
        /// only the rows that have an address; otherwise the row with that stop number is dropped.
        /// The remaining rows are sorted by stop number and renumbered. Example: stops 1, 2 and 3
        /// with "2" deleted become 1 and 2.
        /// </summary>
        public static DataTable deleteStopOnStopsDGV(DataTable currentDataSource, string stopAddressToDelete, string stopNumberToDelete, string stopNumberColumnName, string stopAddressColumnName) {
            DataTable newStopSource = null;
            if (string.IsNullOrWhiteSpace(stopNumberToDelete)){
                 newStopSource = new DataView(currentDataSource, "NOT " + stopAddressColumnName + " IS NULL", stopNumberColumnName + " ASC", DataViewRowState.CurrentRows).ToTable();
            }
            else {
                newStopSource = new DataView(currentDataSource, "NOT " + stopNumberColumnName + " = '" + stopNumberToDelete + @"'", stopNumberColumnName + " ASC", DataViewRowState.CurrentRows).ToTable();
            }
            int num = 1;
            foreach (DataRow copySource in newStopSource.AsEnumerable())
            {
                copySource[stopNumberColumnName] = num;
                num++;
            }
            return newStopSource;
        }

        public loadStopsDelete(int rowIndex, int columnIndex, DataGridView dgvLoadStopsHolder, string stopAddressColumnName, string stopNumberColumnName)
        {
            if (rowIndex > -1 && columnIndex > -1 ){
                if (dgvLoadStopsHolder.DataSource.GetType().Name.Contains(@"DataTable")){
                    DataTable renewedDGVSource = deleteStopOnStopsDGV((DataTable)dgvLoadStopsHolder.DataSource, dgvLoadStopsHolder[stopAddressColumnName, rowIndex].Value.ToString(), dgvLoadStopsHolder[stopNumberColumnName, rowIndex].Value.ToString(), stopNumberColumnName, stopAddressColumnName);
                    if (renewedDGVSource != null){
                        dgvLoadStopsHolder.DataSource = renewedDGVSource;
                    }
                }
                else{
                    // Drops stops without an address and the stop numbered rowIndex + 1, which is
                    // the clicked row's position rather than its cell value. The address test runs
                    // first, so int.Parse only sees stops that have an address. The renumbering
                    // below changes the same Stop objects that the old list holds.
                    List<Load.Stop> stops = (from a in (dgvLoadStopsHolder.DataSource as List<Load.Stop>) where !(string.IsNullOrWhiteSpace(a.Stop_Address) || int.Parse(a.Stop_Number) == rowIndex + 1) select a).ToList<Load.Stop>();
                    for (int i = 1; i <= stops.Count; i++){
                        stops[i - 1].Stop_Number = i.ToString();
                    }
                    // Appends a blank Stop so the list always ends with one empty stop after a
                    // filled one.
                    if (stops != null && stops.Count > 0 && !string.IsNullOrWhiteSpace(stops[stops.Count - 1].Stop_Address)){
                        stops.Add(new Load.Stop());
                    }
                    dgvLoadStopsHolder.DataSource = new List<Load.Stop>(){
                        new Load.Stop()
                    };
                    dgvLoadStopsHolder.DataSource = stops;
                }
                if (rowIndex > -1 && columnIndex > -1 && !dgvLoadStopsHolder.Rows[rowIndex].IsNewRow && dgvLoadStopsHolder.Columns.Count > columnIndex){
                    dgvLoadStopsHolder.CurrentCell = dgvLoadStopsHolder[columnIndex, rowIndex];
                }
            }
        }
    }
}
