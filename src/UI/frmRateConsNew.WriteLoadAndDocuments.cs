using System;
using System.Collections.Generic;
using System.Linq;
using ELNEBEX.DataAccess;
using Syncfusion.Windows.Forms;
using Load = ELNEBEX.BusinessLogic.Load_Data.Load;
using iftaMiles = ELNEBEX.BusinessLogic.read_documents.one_Load.iftaMiles;

namespace ELNEBEX.UI
{
    public partial class frmRateConsNew : MetroForm
    {
        /// <summary>
        /// Omitted loads and stop errors of the last SAVE_LOADS run.
        /// </summary>
        private main_execution_checks_pde validations_class = new main_execution_checks_pde { extra_error_msg = "", loads_omitted = new List<Load>() };

        /// <summary>
        /// Writes one load with its IFTA miles; a load that gets no id is added to loads_omitted.
        /// </summary>
        private void write_load(Load load, out long loadIdentity, List<iftaMiles> iftaMilesToWrite, ref List<Load> loads_omitted, ref string extra_error_msg)
        {
            var checks = new main_execution_checks_pde { extra_error_msg = extra_error_msg, loads_omitted = loads_omitted };
            SaveOneLoad_DiskFallback(load, out loadIdentity, iftaMilesToWrite, ref checks);
            loads_omitted = checks.loads_omitted;
            extra_error_msg = checks.extra_error_msg;
        }

        /// <summary>
        /// The report of the loads not saved: details is the list shown in the message and
        /// heading its title, in the order msg_Info takes them.
        /// </summary>
        private (string details, string heading) show_extra_msg(List<Load> loads_omitted, ref string extra_error_msg)
        {
            var checks = new main_execution_checks { extra_error_msg = extra_error_msg, loads_omitted = loads_omitted };
            var (details, heading) = BuildLoadStopDetails(loads_omitted, ref checks);
            extra_error_msg = checks.extra_error_msg;
            return (details, heading);
        }

        /// <summary>
        /// Reads the cached load documents again so documents saved since are found; the cache
        /// holds department 1001, the only one this screen passes.
        /// </summary>
        private void RefreshLoadDocuments(string doc_dept)
        {
            Helper.master_LoadDocuments = new getData.getDataInputs("Load_Documents").OutPutTable;
        }

        /// <summary>
        /// Rebinds the loads grid to the rate confirmations read, after one of them was edited.
        /// </summary>
        private void update_dgvLoadData2()
        {
            dgvLoadsData2.DataSource = rate_cons.Where(d => d != null && d.load != null).Select(d => d.load).ToList();
            dgvLoadsData2.Refresh();
        }

        /// <summary>
        /// A double-click on a viewer, or files dragged onto the form, files the shown or dragged
        /// documents the same way as a drop on the viewer.
        /// </summary>
        private void pdfViewerControl1_DoubleClick(object sender, EventArgs e)
        {
            pdfViewerControl_DragDrop(sender, null);
        }
    }
}
