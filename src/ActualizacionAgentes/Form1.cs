/*
 * Imports a downloaded .dat file of agent records into an Access database. Each line of the file
 * is inserted into the staging table AGEAUX, and the staged rows are checked for required fields.
 * If they pass, AGENTES is emptied and refilled from them inside one transaction. The form holds a
 * single StreamReader, opened when a file is picked and closed on cancel or after an import, so a
 * file must be chosen before import is enabled. The database folder defaults to C:\Sideju and can
 * be changed; every import ends by resetting the controls to that starting state.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Data.OleDb;
using System.Globalization;

namespace ActualizacionVencimiento
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Reader over the selected file, shared by the file picker, the import and cancel; each of
        /// them can close it.
        /// </summary>
        private StreamReader sr;

        public Form1()
        {
            InitializeComponent();
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }


        private void btnExaminar_Click(object sender, EventArgs e)
        {

            // Any earlier reader is closed before a new one is opened, so at most one file handle
            // stays open. Choosing a file enables both folder selection and import.
            OpenFileDialog examinar = new OpenFileDialog();
            
            examinar.Filter = @"Archivo de Texto|*.dat";
            examinar.Title = "Seleccione el archivo que ha descargado de Internet";
            if (examinar.ShowDialog() == DialogResult.OK)
            {

                txtArchivo.Text = examinar.FileName;
                if (sr != null) sr.Close();
                sr = new StreamReader(examinar.FileName);
                btnExaminar2.Enabled = true;
                btnAceptar.Enabled = true;

            }

        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {


            DialogResult resultado = MessageBox.Show("La actualización puede demorar varios minutos, desea realizar la actualización?", "Aviso", MessageBoxButtons.YesNo,MessageBoxIcon.Question);

            if (resultado == DialogResult.Yes)
            {

                // Every button is disabled while the reader and connection are in use, so the user
                // cannot cancel or start a second import midway; the finally block re-enables
                // them.
                btnAceptar.Enabled = false;
                button1.Enabled = false;
                button2.Enabled = false;
                btnExaminar.Enabled = false;
                btnExaminar2.Enabled = false;

                string linea;
                int contador = 0;

                // The database is the file GX_DATA.mdb inside the chosen folder, opened through
                // the Jet 4.0 provider.
                OleDbConnection conexion = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Jet OLEDB:Database Password=YOUR_DB_PASSWORD;Data Source = " + txtSideju.Text + @"\GX_DATA.mdb;Persist Security Info=True");

                try
                {
                    // The staging table is cleared first, so the row count taken later reflects
                    // only this file.
                    String sqlQuery1 = "delete from AGEAUX";

                    OleDbCommand consulta = new OleDbCommand(sqlQuery1, conexion);
                    OleDbDataAdapter ldatos = new OleDbDataAdapter();

                    conexion.Open();
                    ldatos.DeleteCommand = consulta;
                    ldatos.DeleteCommand.ExecuteNonQuery();
                    conexion.Close();


                    // Each file line is used verbatim as the VALUES list of one insert, so a line
                    // must already hold the column values in table order. contador counts the
                    // lines read.
                    while ((linea = sr.ReadLine()) != null)
                    {
                        contador++;
                        String sqlQuery2 = "insert into AGEAUX values (" + linea + ")";

                        OleDbCommand consulta2 = new OleDbCommand(sqlQuery2, conexion);
                        OleDbDataAdapter ldatos2 = new OleDbDataAdapter();

                        conexion.Open();
                        ldatos2.InsertCommand = consulta2;
                        ldatos2.InsertCommand.ExecuteNonQuery();
                        conexion.Close();

                    }

                    OleDbDataAdapter select = new OleDbDataAdapter("Select * from AGEAUX", conexion);
                    DataSet datosWS = new DataSet();

                    // This connection stays open through the transaction below and is closed only
                    // in finally.
                    conexion.Open();

                    select.Fill(datosWS);

                    int totales = datosWS.Tables[0].Rows.Count;

                    // The import goes ahead only when staging has at least one row and no more
                    // rows than lines read. An empty file gives 0 and 0 and lands in the error
                    // branch.
                    if (totales > 0 && totales <= contador)
                    {
                        int contador2 = 0;
                        DataRow fila;
                        for (int recorre = 0; recorre < totales; recorre++)
                        {
                            fila = datosWS.Tables[0].Rows[recorre];
                            // Counts rows missing agent, tax id, group or name. Any such row stops
                            // the import before AGENTES is touched.
                            if (fila["AXAgente"] == DBNull.Value || fila["AXCuit"] == DBNull.Value || fila["AXGrupo"] == DBNull.Value || fila["AXGrupo"] == DBNull.Value || fila["AXNombre"] == DBNull.Value)
                            {
                                contador2++;
                            }
                        }

                        if (contador2 > 0)
                        {
                            MessageBox.Show("No se ha registrado la actualización, descargue el archivo nuevamente e intente realizar la actualización");
                            button1.Enabled = true;
                            button2.Enabled = true;
                        }
                        else
                        {

                            // Si un agente falla, Close deshace la transacción y AGENTES queda como estaba
                            OleDbTransaction transaccion = conexion.BeginTransaction();
                            // AGENTES is emptied and refilled under the same transaction, so the
                            // delete becomes permanent only at the commit.
                            String sqlQuery3 = "delete from AGENTES";

                            OleDbCommand consulta3 = new OleDbCommand(sqlQuery3, conexion, transaccion);
                            OleDbDataAdapter ldatos3 = new OleDbDataAdapter();
                            ldatos3.DeleteCommand = consulta3;
                            ldatos3.DeleteCommand.ExecuteNonQuery();

                            for (int recorre = 0; recorre < totales; recorre++)
                            {

                                fila = datosWS.Tables[0].Rows[recorre];

                                String fecha1;
                                // An empty date becomes the fixed text "01/01/100". Otherwise the
                                // value is read as eight characters, year then month then day, and
                                // rearranged into day/month/year: "12345678" gives "78/56/1234
                                // 0:00:00". A non-empty value shorter than eight characters makes
                                // Substring throw.
                                if (fila["AXFecIni"].ToString().CompareTo("") == 0)
                                {
                                    fecha1 = "01/01/100";
                                }
                                else
                                {
                                fecha1 = fila["AXFecIni"].ToString().Substring(6, 2) + "/" + fila["AXFecIni"].ToString().Substring(4, 2) + "/" + fila["AXFecIni"].ToString().Substring(0, 4) + " 0:00:00";
                                }

                                String fecha2;
                                if (fila["AXFecFin"].ToString().CompareTo("") == 0)
                                {
                                    fecha2 = "01/01/100";
                                }
                                else
                                {
                                    fecha2 = fila["AXFecFin"].ToString().Substring(6, 2) + "/" + fila["AXFecFin"].ToString().Substring(4, 2) + "/" + fila["AXFecFin"].ToString().Substring(0, 4) + " 0:00:00";
                                }

                                String sqlQuery = "insert into AGENTES (AGAgente,AGCuit,AGNombre, AGGrupo,AGFecIni,AGFecFin) values (?, ?, ?, ?, ?, ?)";

                                OleDbCommand consulta4 = new OleDbCommand(sqlQuery, conexion, transaccion);
                                consulta4.Parameters.AddWithValue("@AGAgente", fila["AXAgente"].ToString());
                                // AXCuit is passed with its stored type; the other text fields are
                                // converted to strings.
                                consulta4.Parameters.AddWithValue("@AGCuit", fila["AXCuit"]);
                                consulta4.Parameters.AddWithValue("@AGNombre", fila["AXNombre"].ToString());
                                consulta4.Parameters.AddWithValue("@AGGrupo", fila["AXGrupo"].ToString());
                                // The es-AR culture parses the day before the month, matching the
                                // order built above.
                                consulta4.Parameters.AddWithValue("@AGFecIni", Convert.ToDateTime(fecha1, CultureInfo.GetCultureInfo("es-AR")));
                                consulta4.Parameters.AddWithValue("@AGFecFin", Convert.ToDateTime(fecha2, CultureInfo.GetCultureInfo("es-AR")));
                                OleDbDataAdapter ldatos4 = new OleDbDataAdapter();


                                ldatos4.InsertCommand = consulta4;
                                ldatos4.InsertCommand.ExecuteNonQuery();


                            }
                            // Only here do the delete and all the inserts become visible together.
                            transaccion.Commit();

                            MessageBox.Show("Se actualizaron los Agentes correctamente");
                            button1.Enabled = true;
                            button2.Enabled = true;

                        }

                    }
                    else
                    {
                        MessageBox.Show("No se ha registrado la actualización, consulte en RENTAS Zalvenor");
                        button1.Enabled = true;
                        button2.Enabled = true;
                    }

                }
                finally
                {
                    // Runs after success, a failed check or an exception; an exception is still
                    // raised once this block finishes. Closing the reader here means another
                    // import needs the file to be picked again.
                    conexion.Close();

                    sr.Close();

                    btnExaminar.Enabled = true;
                    btnExaminar2.Enabled = false;
                    btnAceptar.Enabled = false;
                    button1.Enabled = true;
                    button2.Enabled = true;
                    txtArchivo.Text = "";
                    txtSideju.Text = @"C:\Sideju";
                }
    

            }

        }

        /// <summary>
        /// The chosen folder replaces the default path and enables import; the file reader opened
        /// earlier is kept.
        /// </summary>
        private void btnExaminar2_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog examinar = new FolderBrowserDialog();

            if (examinar.ShowDialog() == DialogResult.OK)
            {

                txtSideju.Text = examinar.SelectedPath;
                btnAceptar.Enabled = true;

            }

        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Closes the reader and restores the default paths, so only the file picker remains
            // useful.
            btnExaminar2.Enabled = false;
            btnAceptar.Enabled = false;
            if (sr != null) sr.Close();
            txtArchivo.Text = "";
            txtSideju.Text = @"C:\Sideju";

        }

        private void button2_Click(object sender, EventArgs e)
        {

            // Closes the form. The reader is not closed here.
            Close();

        }

    }
}
