extern alias agentes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

// Las ventanas comparten el sistema de ventanas de Mono: las pruebas corren de a una
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Maneja la ventana como un usuario: en Mono los diálogos son formularios de Application.OpenForms,
// y un Timer los contesta mientras el botón espera su respuesta.
static class Ventana
{
    // Crea la ventana de uno de los dos programas, como su Program, y la muestra
    public static Form Abrir(string programa)
    {
        Form form = programa == "Agentes" ? (Form)new agentes::ActualizacionVencimiento.Form1() : new ActualizacionVencimiento.Form1();
        form.Show();
        return form;
    }

    public static string Texto(Form form, string control) { return form.Controls[control].Text; }

    public static bool Habilitado(Form form, string control) { return form.Controls[control].Enabled; }

    public static void Clic(Form form, string boton, params Action<Form>[] respuestas)
    {
        Queue<Action<Form>> pendientes = new Queue<Action<Form>>(respuestas);
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            Form dialogo = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != form && f.Visible);
            if (dialogo != null && pendientes.Count > 0)
                pendientes.Dequeue()(dialogo);
            else if (dialogo != null)
                dialogo.Close(); // un diálogo que la prueba no esperaba
        };
        timer.Start();
        try { ((Button)form.Controls[boton]).PerformClick(); }
        finally { timer.Dispose(); }
        Assert.Empty(pendientes);
    }

    // Elige el archivo con Examinar, pone la carpeta donde la pondría Examinar 2, pulsa Actualizar y Sí,
    // y devuelve los mensajes que se vieron después de la pregunta
    public static List<string> Actualizar(Form form, string archivo, string carpeta)
    {
        Clic(form, "btnExaminar", ElegirArchivo(archivo));
        form.Controls["txtSideju"].Text = carpeta;
        List<string> mensajes = new List<string>();
        Clic(form, "btnAceptar", Responder(mensajes), Responder(mensajes));
        Assert.Equal("La actualización puede demorar varios minutos, desea realizar la actualización?", mensajes[0]);
        return mensajes.Skip(1).ToList();
    }

    // Escribe la ruta en el cuadro de nombre de archivo, vacío, y pulsa Abrir
    public static Action<Form> ElegirArchivo(string ruta)
    {
        return dialogo =>
        {
            dialogo.Controls.OfType<ComboBox>().Single(c => c.Text == "").Text = ruta;
            ((Button)dialogo.AcceptButton).PerformClick();
        };
    }

    // Anota el texto del mensaje y pulsa su botón predeterminado (Sí, o Aceptar)
    public static Action<Form> Responder(List<string> mensajes)
    {
        return dialogo =>
        {
            mensajes.Add((string)dialogo.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialogo));
            ((Button)dialogo.AcceptButton).PerformClick();
        };
    }
}

// Una carpeta nueva con GX_DATA.mdb hecha con el esquema de stubs/
class Carpeta : IDisposable
{
    public readonly string Ruta = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    public Carpeta(string datos)
    {
        Directory.CreateDirectory(Ruta);
        using (SqliteConnection conexion = Conectar())
        {
            new SqliteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GX_DATA.sql")) + datos, conexion).ExecuteNonQuery();
        }
    }

    public string Archivo(string nombre, params string[] lineas)
    {
        string archivo = Path.Combine(Ruta, nombre);
        File.WriteAllLines(archivo, lineas);
        return archivo;
    }

    public List<string> Filas(string consulta)
    {
        List<string> filas = new List<string>();
        using (SqliteConnection conexion = Conectar())
        {
            using (SqliteDataReader lector = new SqliteCommand(consulta, conexion).ExecuteReader())
                while (lector.Read())
                    filas.Add(string.Join("|", Enumerable.Range(0, lector.FieldCount).Select(i => Valor(lector.GetValue(i)))));
        }
        return filas;
    }

    private SqliteConnection Conectar()
    {
        SqliteConnection conexion = new SqliteConnection("Data Source=" + Path.Combine(Ruta, "GX_DATA.mdb"));
        conexion.Open();
        return conexion;
    }

    private static string Valor(object valor)
    {
        return valor is DateTime ? ((DateTime)valor).ToString("yyyy-MM-dd") : Convert.ToString(valor);
    }

    public void Dispose() { Directory.Delete(Ruta, true); }
}
