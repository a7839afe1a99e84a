/*
 * Checks the window itself for both programs: choosing a file and then cancelling, and closing
 * with Salir.
 */
using System.Windows.Forms;
using Xunit;

public class VentanaTests
{
    [Theory]
    [InlineData("Agentes", "agentes.dat")]
    [InlineData("Vencimientos", "vencimientos.txt")]
    public void Examinar_muestra_el_archivo_y_Cancelar_lo_quita(string programa, string nombre)
    {
        using (Carpeta carpeta = new Carpeta(""))
        using (Form form = Ventana.Abrir(programa))
        {
            // Only the path matters here, so the file is written with no lines.
            string archivo = carpeta.Archivo(nombre);
            Ventana.Clic(form, "btnExaminar", Ventana.ElegirArchivo(archivo));
            Assert.Equal(archivo, Ventana.Texto(form, "txtArchivo"));
            Assert.True(Ventana.Habilitado(form, "btnExaminar2") && Ventana.Habilitado(form, "btnAceptar"));

            // button1 must clear the file, put the folder back to C:\Sideju, and disable Examinar
            // 2 and Actualizar again.
            Ventana.Clic(form, "button1");
            Assert.Equal("", Ventana.Texto(form, "txtArchivo"));
            Assert.Equal(@"C:\Sideju", Ventana.Texto(form, "txtSideju"));
            Assert.False(Ventana.Habilitado(form, "btnExaminar2") || Ventana.Habilitado(form, "btnAceptar"));
        }
    }

    [Theory]
    [InlineData("Agentes")]
    [InlineData("Vencimientos")]
    public void Salir_cierra_la_ventana(string programa)
    {
        Form form = Ventana.Abrir(programa);
        // No dialog answers are queued, so Clic closes any dialog that appears; the click alone
        // must dispose the form.
        Ventana.Clic(form, "button2");
        Assert.True(form.IsDisposed);
    }
}
