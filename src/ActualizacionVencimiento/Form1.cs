/*
 * Imports a downloaded text file of due dates into the GX_DATA.mdb Access database in the chosen
 * SIDEJU folder through a WinForms screen. The user first picks the file, which opens the shared
 * reader `sr` and enables the folder and update buttons. The update handler then copies each file
 * line into the staging table FECAUX and reads FECAUX back. If every staged row is complete, it
 * replaces FECVENCI inside one transaction. The cancel handler and the update's `finally` block
 * both close the reader and put the controls back to their initial state.
 */
using System;
using System.Data;
using System.Globalization;

using System.IO;
using System.Windows.Forms;

namespace ActualizacionVencimiento
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Reader over the selected file, shared by three handlers: opened on file selection, read
        /// to the end and closed by the update, closed by cancel.
        /// </summary>
        StreamReader sr;
        
        public Form1()
        {
            InitializeComponent();

          }

        private void label1_Click(object sender, EventArgs e)
        {
        }

        private void btnExaminar_Click(object sender, EventArgs e)
        {

            OpenFileDialog archivoSeleccionado = new OpenFileDialog();
            archivoSeleccionado.Filter = "Archivo de Texto|*.txt";
            archivoSeleccionado.Title = "Seleccione el archivo que ha descargado de Internet";

            if (archivoSeleccionado.ShowDialog() ==DialogResult.OK)
            {
                txtArchivo.Text = archivoSeleccionado.FileName;
                // Picking a second file closes the previous reader first, so only one file handle
                // stays open.
                if (sr != null) sr.Close();
                sr = new StreamReader(archivoSeleccionado.FileName); 
                // The update button is only reachable after a file is chosen, which is what lets
                // btnAceptar_Click read `sr` without a null check.
                btnExaminar2.Enabled = true;
                btnAceptar.Enabled = true;
              
            }

            
           
             
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("La actualización puede demorar varios minutos, desea realizar la actualización?", "Aviso",MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.Yes)
            { 
            string linea; 
            int cant = 0;
           // The database path is the folder text plus `\GX_DATA.mdb`, so the folder box must hold
           // the SIDEJU directory without a trailing backslash.
           System.Data.OleDb.OleDbConnection MyConnection =new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Jet OLEDB:Database Password=<database-password>;Data Source = " + txtSideju.Text  + "\\GX_DATA.mdb;Persist Security Info=True" );
                // Every button stays disabled for the whole import, and only the `finally` block
                // below turns them back on.
                btnAceptar.Enabled = false;
                btnExaminar.Enabled = false;
                btnExaminar2.Enabled = false;
            button1.Enabled = false;
            button2.Enabled = false;

            try
            {
                // FECAUX is emptied outside any transaction. The staging table therefore holds
                // only this file's rows, even if a later step throws.
                string sDelete = "delete from FECAUX";

                //crea el objeto delete command
                System.Data.OleDb.OleDbCommand MySqlCommand = new System.Data.OleDb.OleDbCommand(sDelete, MyConnection);
                //crea el adaptador para la conexion
                System.Data.OleDb.OleDbDataAdapter MyAdapter = new System.Data.OleDb.OleDbDataAdapter();

                MyConnection.Open();
                MyAdapter.DeleteCommand = MySqlCommand;
                //ejcuta la consulta
                MyAdapter.DeleteCommand.ExecuteNonQuery();
                MyConnection.Close();

                    // Each line is placed verbatim inside `values (...)`, so a line must already
                    // be a complete comma-separated value list for FECAUX's columns. `cant` counts
                    // the lines read.
                    while ((linea = sr.ReadLine()) != null)
                      {
                        cant = cant +1;   
                 
                        string sInsert = "insert into FECAUX values (" + linea + ")";
    
                        //crea el objeto insert command
                        System.Data.OleDb.OleDbCommand MInsert = new System.Data.OleDb.OleDbCommand(sInsert,MyConnection);
                        //crea el adaptador para la conexion
                        System.Data.OleDb.OleDbDataAdapter MyAdapter2 = new System.Data.OleDb.OleDbDataAdapter();
    
                        MyConnection.Open();
                        MyAdapter2.InsertCommand = MInsert;
                   
                        MyAdapter2.InsertCommand.ExecuteNonQuery();
                        MyConnection.Close(); 
    
                    
                      }
               

                    System.Data.OleDb.OleDbDataAdapter MyAdapter3 = new System.Data.OleDb.OleDbDataAdapter("Select * from FECAUX",MyConnection);
                    DataSet Fecha = new DataSet();

                    // The connection opened here stays open through the transaction below and is
                    // closed only in `finally`.
                    MyConnection.Open();
                    MyAdapter3.Fill(Fecha);

                    int CantRegi = Fecha.Tables[0].Rows.Count;
           
                    // An empty file gives 0 staged rows and falls to the else message. Finding
                    // more staged rows than lines read also rejects the update.
                    if (!(CantRegi==0) && CantRegi <= cant) { 
                    int cantRegisIncompletos = 0;
                    for (int i = 0; i < CantRegi; i++)
                    {
                        DataRow row = Fecha.Tables[0].Rows[i];

                        // A row counts as incomplete when any of category, digit, period or due
                        // date is DBNull. A single such row aborts the update before FECVENCI is
                        // touched.
                        if   (!(row["FecAuxCateg"] != System.DBNull.Value && row["FecAuxDigito"] != System.DBNull.Value && row ["FecAuxPeri"] != System.DBNull.Value && row ["FecAuxFecVen"] != System.DBNull.Value))
                        {
                            cantRegisIncompletos = cantRegisIncompletos + 1;
                        }
                    }
                    if (cantRegisIncompletos > 0)  
                        { 
                         MessageBox.Show("No se ha registrado la actualización, descargue el archivo nuevamente e intente realizar la actualización"); 
                        }
                    else { 
                        // Si un vencimiento falla, Close deshace la transacción y FECVENCI queda como estaba
                        System.Data.OleDb.OleDbTransaction MyTransaction = MyConnection.BeginTransaction();
                        string sDelete2 = "delete from FECVENCI";

                        //crea el objeto delete command
                        System.Data.OleDb.OleDbCommand MySqlCommand2 = new System.Data.OleDb.OleDbCommand(sDelete2, MyConnection, MyTransaction);
                        //crea el adaptador para la conexion
                        System.Data.OleDb.OleDbDataAdapter MyAdapter4 = new System.Data.OleDb.OleDbDataAdapter();

                        MyAdapter4.DeleteCommand = MySqlCommand2;
                        //ejcuta la consulta
                        MyAdapter4.DeleteCommand.ExecuteNonQuery();

                            for (int i = 0; i < CantRegi; i++)
                            {
                                string Fecha2;
                                DataRow ro = Fecha.Tables[0].Rows[i];


                                // FecAuxFecVen is read as eight characters: year in positions 0–3,
                                // month in 4–5, day in 6–7. These are rearranged into a
                                // day/month/year string, so the es-AR parse below reads the day
                                // first.
                                Fecha2 = ro["FecAuxFecVen"].ToString().Substring(6, 2) + "/" + ro["FecAuxFecVen"].ToString().Substring(4, 2) + "/" + ro["FecAuxFecVen"].ToString().Substring(0, 4) + " 0:00:00";


                                // OleDb binds `?` markers by position, not by name, so the Add
                                // calls below must stay in the same order as the column list.
                                string sInsert = "insert into FECVENCI (FecCat,FecDig, FecPAno, FecPMes, FecVen) values (?,?,?,?,?)";

                                //Graba vencimientos
                                //crea el objeto insert command
                                System.Data.OleDb.OleDbCommand MInsert = new System.Data.OleDb.OleDbCommand(sInsert, MyConnection, MyTransaction);
                                MInsert.Parameters.AddWithValue("@FecCat", Convert.ToInt32(ro["FecAuxCateg"]));
                                MInsert.Parameters.AddWithValue("@FecDig", Convert.ToInt32(ro["FecAuxDigito"]));
                                // FecAuxPeri is split the same way: its first four characters
                                // become the year and the next two the month. A shorter value
                                // throws from Substring and leaves the transaction uncommitted.
                                MInsert.Parameters.AddWithValue("@FecPAno", System.Int32.Parse(ro["FecAuxPeri"].ToString().Substring(0, 4)));
                                MInsert.Parameters.AddWithValue("@FecPMes", System.Int32.Parse(ro["FecAuxPeri"].ToString().Substring(4, 2)));
                                MInsert.Parameters.Add("@FecVen", System.Data.OleDb.OleDbType.Date).Value = Convert.ToDateTime(Fecha2, CultureInfo.GetCultureInfo("es-AR"));
                                //crea el adaptador para la conexion
                                System.Data.OleDb.OleDbDataAdapter MyAdapter2 = new System.Data.OleDb.OleDbDataAdapter();

                       
                                MyAdapter2.InsertCommand = MInsert;
                                MyAdapter2.InsertCommand.ExecuteNonQuery();

                           
                            }
                            // FECVENCI's delete and every insert take effect together only here.
                            // Any exception before this point skips the Commit and goes straight
                            // to `finally`.
                            MyTransaction.Commit();
                            MessageBox.Show("Se actualizaron los vencimientos correctamente"); 
                        }
                    }
                    else { MessageBox.Show("No se ha registrado la actualización, consulte en RENTAS Zalvenor"); }

            }
            finally
            {
                    // With no catch block, an exception still reaches the caller after this
                    // cleanup runs. Closing `sr` means the same file must be selected again before
                    // another update.
                    MyConnection.Close(); 
                    sr.Close();

                    txtArchivo.Text = "";
                    // The folder box returns to its default, and the update and folder buttons
                    // stay disabled until a new file is chosen.
                    txtSideju.Text = "C:\\Sideju";
                    btnExaminar.Enabled = true;
                    btnExaminar2.Enabled = false;
                    btnAceptar.Enabled = false; 
                    button1.Enabled = true;
                    button2.Enabled = true;
            }
            }
        }

        private void btnExaminar2_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog FolderSelecionada = new FolderBrowserDialog();
            if (FolderSelecionada.ShowDialog() == DialogResult.OK)
            {
               // Choosing a folder only changes the path used for the connection string. The
               // reader opened from the selected file is unaffected.
               txtSideju.Text = FolderSelecionada.SelectedPath;
                btnAceptar.Enabled = true;
            }

        }

        private void button1_Click(object sender, EventArgs e)
        {
            btnExaminar2.Enabled=false;
            btnAceptar.Enabled = false;
            // Cancel closes the reader but keeps the field, so `sr` becomes usable again only
            // after a new file selection.
            if (sr != null) sr.Close();
            txtArchivo.Text = "";
            txtSideju.Text = "C:\\Sideju";
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
