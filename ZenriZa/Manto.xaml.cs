/*
 * Shows a background image with text typed by the user and captures the result as an image to save
 * or share. The constructor stores the ano (2020 to 2024) and camisa values, and MontaTela uses
 * them to pick the background, the text colors and which group of Entry and Label controls is
 * shown. Before each capture, PreparaPrint swaps the Entry controls for Labels holding the same
 * text and hides the ad view and buttons. Btn_Save_Clicked captures and stores the image, then
 * reveals Btn_Share. Btn_Share_Clicked captures again, shares a temporary JPEG and calls
 * ResetaTela to restore the editable form. MontaTela, PreparaPrint and ResetaTela all switch on
 * the same ano cases, so a new year needs a matching case in all three.
 */
using System;
using System.Globalization;
using System.IO;
using ZenriZa.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using MarcTron.Plugin;
using Plugin.Screenshot;

namespace ZenriZa
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Manto : ContentPage
    {
        /// <summary>
        /// Variant selector read by the switches in this page; MontaTela handles only 1, 2 and 3,
        /// and any other value leaves that year's background and colors unset.
        /// </summary>
        int camisa;
        /// <summary>
        /// Layout selector with cases 2020 through 2024; any other value matches no case in
        /// MontaTela, so no stack is made visible and only the interstitial load runs.
        /// </summary>
        int ano;

        /// <summary>
        /// Both fields are set before MontaTela runs because it reads them.
        /// </summary>
        public Manto(int tipoCamisa, int anoModelo)
        {
            // Creates the named XAML controls, so it has to run before MontaTela touches any
            // Stack, Entry or Label field.
            InitializeComponent();
            camisa = tipoCamisa;
            ano = anoModelo;

            MontaTela();
        }

        /// <summary>
        /// Each ano uses its own set of controls: 2024 uses the 4 set, or the 5 set for camisa 3;
        /// 2023 uses the unsuffixed set for camisa 1 and the 1 set for camisa 2 and 3; 2022 and
        /// 2021 share the 2 set inside Stack2221; 2020 uses the 3 set. PreparaPrint and ResetaTela
        /// have to choose the same set, or the capture will show the wrong controls.
        /// </summary>
        void MontaTela()
        {
            switch (ano)
            {
                case 2024:

                    // Only 2024 sets both of its stacks, hiding one and showing the other; the
                    // other years only turn their one stack on.
                    if (camisa == 1)
                    {
                        Stack2024b.IsVisible = false;
                        Stack2024.IsVisible = true;
                        this.BackgroundImageSource = "brancaFaixa";
                        // The Entry and its Label get the same color because PreparaPrint later
                        // shows the Label in the Entry's place, and the capture has to match what
                        // was on screen.
                        Entry_name4.TextColor = Color.FromHex("#000");
                        Label_name4.TextColor = Color.FromHex("#000");
                        Label_nro4.TextColor = Color.FromHex("#000");
                        Entry_nro4.TextColor = Color.FromHex("#000");

                    }
                    else if (camisa == 2)
                    {
                        Stack2024b.IsVisible = false;
                        Stack2024.IsVisible = true;
                        this.BackgroundImageSource = "todaTricolor";
                        Entry_name4.TextColor = Color.FromHex("#fff");
                        Label_name4.TextColor = Color.FromHex("#fff");
                        Label_nro4.TextColor = Color.FromHex("#fff");
                        Entry_nro4.TextColor = Color.FromHex("#fff");
                    }
                    else if (camisa == 3)
                    {
                        Stack2024.IsVisible = false;
                        Stack2024b.IsVisible = true;
                        this.BackgroundImageSource = "terceira2024";
                        Entry_name5.TextColor = Color.FromHex("#fff");
                        Label_name5.TextColor = Color.FromHex("#fff");
                        Label_nro5.TextColor = Color.FromHex("#fff");
                        Entry_nro5.TextColor = Color.FromHex("#fff");
                    }
                    break;

                case 2023:

                    // For 2023, only camisa 1 uses Stack2023. Camisa 2 and 3 share Stack2023b and
                    // the 1 controls, and they differ only in the background and in the color of
                    // the nro controls.
                    if (camisa == 1)
                    {
                        this.BackgroundImageSource = "brancaFaixa";
                        Entry_name.TextColor = Color.FromHex("#DA020E");
                        Label_name.TextColor = Color.FromHex("#DA020E");
                        Label_nro.TextColor = Color.FromHex("#DA020E");
                        Entry_nro.TextColor = Color.FromHex("#DA020E");
                        Stack2023.IsVisible = true;
                    }
                    else if (camisa == 2)
                    {
                        this.BackgroundImageSource = "todaTricolor";
                        Entry_name1.TextColor = Color.FromHex("#fff");
                        Label_name1.TextColor = Color.FromHex("#fff");
                        Label_nro1.TextColor = Color.FromHex("#fff");
                        Entry_nro1.TextColor = Color.FromHex("#fff");
                        Stack2023b.IsVisible = true;
                    }
                    else if (camisa == 3)
                    {
                        this.BackgroundImageSource = "terceira2023";
                        Entry_name1.TextColor = Color.FromHex("#fff");
                        Label_name1.TextColor = Color.FromHex("#fff");
                        Label_nro1.TextColor = Color.FromHex("#DA020E");
                        Entry_nro1.TextColor = Color.FromHex("#DA020E");
                        Stack2023b.IsVisible = true;
                    }
                    break;

                case 2022:

                    if (camisa == 1)
                    {
                        this.BackgroundImageSource = "brancaPadrao";
                        Entry_name2.TextColor = Color.FromHex("#DA020E");
                        Label_name2.TextColor = Color.FromHex("#DA020E");
                        Label_nro2.TextColor = Color.FromHex("#DA020E");
                        Entry_nro2.TextColor = Color.FromHex("#DA020E");
                    }
                    else if (camisa == 2)
                    {
                        this.BackgroundImageSource = "pretaTricolor";
                        Entry_name2.TextColor = Color.FromHex("#fff");
                        Label_name2.TextColor = Color.FromHex("#fff");
                        Label_nro2.TextColor = Color.FromHex("#fff");
                        Entry_nro2.TextColor = Color.FromHex("#fff");
                    }
                    else if (camisa == 3)
                    {
                        this.BackgroundImageSource = "stockCar";
                        Entry_name2.TextColor = Color.FromHex("#DA020E");
                        Label_name2.TextColor = Color.FromHex("#DA020E");
                        Label_nro2.TextColor = Color.FromHex("#DA020E");
                        Entry_nro2.TextColor = Color.FromHex("#DA020E");
                    }
                    // Set after the inner if, so Stack2221 appears even when camisa is not 1, 2 or
                    // 3, but with no background.
                    Stack2221.IsVisible = true;
                    break;

                // 2021 reuses the 2022 controls and Stack2221. Camisa 1 is identical; camisa 2 and
                // 3 differ in background, and camisa 3 also differs in the name color.
                case 2021:

                    if (camisa == 1)
                    {
                        this.BackgroundImageSource = "brancaPadrao";
                        Entry_name2.TextColor = Color.FromHex("#DA020E");
                        Label_name2.TextColor = Color.FromHex("#DA020E");
                        Label_nro2.TextColor = Color.FromHex("#DA020E");
                        Entry_nro2.TextColor = Color.FromHex("#DA020E");
                    }
                    else if (camisa == 2)
                    {
                        this.BackgroundImageSource = "vermelhaTricolor";
                        Entry_name2.TextColor = Color.FromHex("#fff");
                        Label_name2.TextColor = Color.FromHex("#fff");
                        Label_nro2.TextColor = Color.FromHex("#fff");
                        Entry_nro2.TextColor = Color.FromHex("#fff");
                    }
                    else if (camisa == 3)
                    {
                        this.BackgroundImageSource = "terceira2022";
                        Entry_name2.TextColor = Color.FromHex("#fff");
                        Label_name2.TextColor = Color.FromHex("#fff");
                        Label_nro2.TextColor = Color.FromHex("#DA020E");
                        Entry_nro2.TextColor = Color.FromHex("#DA020E");
                    }
                    Stack2221.IsVisible = true;
                    break;

                case 2020:

                    if (camisa == 1)
                    {
                        this.BackgroundImageSource = "brancaPadrao";
                        Entry_name3.TextColor = Color.FromHex("#DA020E");
                        Label_name3.TextColor = Color.FromHex("#DA020E");
                        Label_nro3.TextColor = Color.FromHex("#DA020E");
                        Entry_nro3.TextColor = Color.FromHex("#DA020E");
                    }
                    else if (camisa == 2)
                    {
                        this.BackgroundImageSource = "vermelhaTricolor";
                        Entry_name3.TextColor = Color.FromHex("#fff");
                        Label_name3.TextColor = Color.FromHex("#fff");
                        Label_nro3.TextColor = Color.FromHex("#fff");
                        Entry_nro3.TextColor = Color.FromHex("#fff");
                    }
                    else if (camisa == 3)
                    {
                        this.BackgroundImageSource = "todoPreto";
                        Entry_name3.TextColor = Color.FromHex("#fff");
                        Label_name3.TextColor = Color.FromHex("#fff");
                        Label_nro3.TextColor = Color.FromHex("#fff");
                        Entry_nro3.TextColor = Color.FromHex("#fff");
                    }
                    Stack2020.IsVisible = true;
                    break;

            }

            // Loads an interstitial each time the page is built, whatever the ano. It is shown
            // later by ResetaTela, by a successful save and by the share handler.
            CrossMTAdmob.Current.LoadInterstitial("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");

        }

        /// <summary>
        /// Switches the page to its capture form and must be called before any screenshot. For the
        /// active control set, it hides the two Entry controls, shows their Labels and copies the
        /// typed text into them, so the image holds plain text rather than input boxes. ResetaTela
        /// undoes the swap.
        /// </summary>
        void PreparaPrint()
        {
            switch (ano)
            {
                case 2024:

                    // Every value except 3 goes to the 4 set, which MontaTela shows for camisa 1
                    // and 2.
                    if (camisa != 3)
                    {
                        Entry_nro4.IsVisible = false;
                        Entry_name4.IsVisible = false;
                        Label_name4.IsVisible = true;
                        Label_nro4.IsVisible = true;
                        Label_name4.Text = Entry_name4.Text;
                        Label_nro4.Text = Entry_nro4.Text;
                    }
                    else 
                    {
                        Entry_nro5.IsVisible = false;
                        Entry_name5.IsVisible = false;
                        Label_name5.IsVisible = true;
                        Label_nro5.IsVisible = true;
                        Label_name5.Text = Entry_name5.Text;
                        Label_nro5.Text = Entry_nro5.Text;
                    }
                    break;

                case 2023:

                    // Every value except 1 goes to the 1 set, which MontaTela shows in Stack2023b
                    // for camisa 2 and 3.
                    if (camisa == 1)
                    {
                        Entry_nro.IsVisible = false;
                        Entry_name.IsVisible = false;
                        Label_name.IsVisible = true;
                        Label_nro.IsVisible = true;
                        Label_name.Text = Entry_name.Text;
                        Label_nro.Text = Entry_nro.Text;
                    }
                    else
                    {
                        Entry_nro1.IsVisible = false;
                        Entry_name1.IsVisible = false;
                        Label_name1.IsVisible = true;
                        Label_nro1.IsVisible = true;
                        Label_name1.Text = Entry_name1.Text;
                        Label_nro1.Text = Entry_nro1.Text;
                    }
                    break;

                // 2022 and 2021 do the same thing here because both years use the 2 set.
                case 2022:

                    Entry_nro2.IsVisible = false;
                    Entry_name2.IsVisible = false;
                    Label_name2.IsVisible = true;
                    Label_nro2.IsVisible = true;
                    Label_name2.Text = Entry_name2.Text;
                    Label_nro2.Text = Entry_nro2.Text;
                    break;

                case 2021:

                    Entry_nro2.IsVisible = false;
                    Entry_name2.IsVisible = false;
                    Label_name2.IsVisible = true;
                    Label_nro2.IsVisible = true;
                    Label_name2.Text = Entry_name2.Text;
                    Label_nro2.Text = Entry_nro2.Text;
                    break;

                case 2020:

                    Entry_nro3.IsVisible = false;
                    Entry_name3.IsVisible = false;
                    Label_name3.IsVisible = true;
                    Label_nro3.IsVisible = true;
                    Label_name3.Text = Entry_name3.Text;
                    Label_nro3.Text = Entry_nro3.Text;
                    break;
            }

            // Hidden so they stay out of the capture. Btn_Save_Clicked turns the ad view,
            // Btn_Share and Btn_Voltar back on after saving, but Btn_Save stays hidden until
            // ResetaTela.
            admob.IsVisible = false;
            Btn_Save.IsVisible = false;
            Btn_Share.IsVisible = false;
            Btn_Voltar.IsVisible = false;
        }

        /// <summary>
        /// Returns the page to its editable form after a share. It shows the Entry controls again
        /// with the default texts "DIGITE SEU NOME AQUI" and "10" and hides the Labels, so whatever
        /// the user typed is lost. It also brings back the ad view, Btn_Save and Btn_Voltar and
        /// shows the interstitial loaded by MontaTela.
        /// </summary>
        void ResetaTela()
        {

            switch (ano)
            {
                case 2024:

                    if (camisa != 3)
                    {
                        Stack2024.IsVisible = true;
                        Entry_nro4.IsVisible = true;
                        Entry_name4.IsVisible = true;
                        Label_name4.IsVisible = false;
                        Label_nro4.IsVisible = false;
                        Entry_name4.Text = "DIGITE SEU NOME AQUI";
                        Entry_nro4.Text = "10";
                    }
                    else
                    {
                        Stack2024b.IsVisible = true;
                        Entry_nro5.IsVisible = true;
                        Entry_name5.IsVisible = true;
                        Label_name5.IsVisible = false;
                        Label_nro5.IsVisible = false;
                        Entry_name5.Text = "DIGITE SEU NOME AQUI";
                        Entry_nro5.Text = "10";
                    }
                    break;

                case 2023:

                    if (camisa == 1)
                    {
                        Entry_nro.IsVisible = true;
                        Entry_name.IsVisible = true;
                        Label_name.IsVisible = false;
                        Label_nro.IsVisible = false;
                        Entry_name.Text = "DIGITE SEU NOME AQUI";
                        Entry_nro.Text = "10";
                    }
                    else
                    {
                        Entry_nro1.IsVisible = true;
                        Entry_name1.IsVisible = true;
                        Label_name1.IsVisible = false;
                        Label_nro1.IsVisible = false;
                        Entry_name1.Text = "DIGITE SEU NOME AQUI";
                        Entry_nro1.Text = "10";
                    }
                    break;

                case 2022:

                    Entry_nro2.IsVisible = true;
                    Entry_name2.IsVisible = true;
                    Label_name2.IsVisible = false;
                    Label_nro2.IsVisible = false;
                    Entry_name2.Text = "DIGITE SEU NOME AQUI";
                    Entry_nro2.Text = "10";
                    break;

                case 2021:

                    Entry_nro2.IsVisible = true;
                    Entry_name2.IsVisible = true;
                    Label_name2.IsVisible = false;
                    Label_nro2.IsVisible = false;
                    Entry_name2.Text = "DIGITE SEU NOME AQUI";
                    Entry_nro2.Text = "10";
                    break;

                case 2020:

                    Entry_nro3.IsVisible = true;
                    Entry_name3.IsVisible = true;
                    Label_name3.IsVisible = false;
                    Label_nro3.IsVisible = false;
                    Entry_name3.Text = "DIGITE SEU NOME AQUI";
                    Entry_nro3.Text = "10";
                    break;
            }

            admob.IsVisible = true;
            Btn_Save.IsVisible = true;
            // Hidden again; within this class, only a successful save turns Btn_Share back on.
            Btn_Share.IsVisible = false;
            Btn_Voltar.IsVisible = true;

            CrossMTAdmob.Current.ShowInterstitial();
        }

        /// <summary>
        /// Does nothing if storage permission is refused or no IImageService is registered. After a
        /// save, the page stays in capture form with Btn_Save hidden, and only Btn_Share, which
        /// ends in ResetaTela, or Btn_Voltar lead on from there.
        /// </summary>
        async void Btn_Save_Clicked(object sender, EventArgs e)
        {
            IImageService imageService = DependencyService.Get<IImageService>();

            bool permission = await DependencyService.Get<IPermissionService>().RequestStoragePermissions();
            var OSVers = DeviceInfo.Version;
            if (permission && imageService != null)
            {


                try
                {
                    // Picks the capture path by OS major version. For example, version 9.0 has
                    // Major 9 and uses IImageService with the dated file name; version 10 or later
                    // uses Plugin.Screenshot to capture and save.
                    if (OSVers.Major < 10)
                    {
                        // Called in both branches before the capture so the image shows Labels,
                        // not Entry controls, and no buttons or ad view.
                        PreparaPrint();
                        var capturedImage = await imageService.CaptureScreenshotAsync();
                        // The date part is the UTC day as yyyyMMdd, in any culture, so the name
                        // holds no '/' or ':'. Every save on the same UTC day gets the same name.
                        string fileName = "tellerex_wpp" + DateTime.UtcNow.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + ".jpg";
                        await imageService.SaveImageToGallery(capturedImage, fileName);
                    }
                    else
                    {
                        PreparaPrint();
                        await Plugin.Screenshot.CrossScreenshot.Current.CaptureAsync();
                        await Plugin.Screenshot.CrossScreenshot.Current.CaptureAndSaveAsync();
                    }


                    // Runs after either save path.
                    await imageService.AtualizaGaleria();

                    // Restores the controls PreparaPrint hid, except Btn_Save and the Entry
                    // controls, which stay hidden.
                    Btn_Share.IsVisible = true;
                    Btn_Voltar.IsVisible = true;
                    admob.IsVisible = true;


                    await DisplayAlert("TELLEREX Wallpaper", "Fundo de tela salvo na galeria com sucesso.", "OK");

                    // Because DisplayAlert is awaited, the interstitial appears only after the
                    // user dismisses the alert.
                    CrossMTAdmob.Current.ShowInterstitial();

                }
                catch
                {
                   // Any exception from capture, save or the alert lands here. The user is told,
                   // and the page is replaced by a new Menu for the same ano, which discards this
                   // page.
                   await DisplayAlert("Erro", "Ih Rapaz... alguma coisa deu errado aqui, reinicie seu dispositivo e tente novamente", "OK");
                    Application.Current.MainPage = new Menu(ano);
                }
            }
        }

        /// <summary>
        /// Shares the current design as a JPEG. It applies the capture form, captures through
        /// IImageService, writes the bytes to a temp file, passes the path to ShareImage with the
        /// JPEG MIME type, then deletes the file.
        /// </summary>
        async void Btn_Share_Clicked(object sender, EventArgs e)
        {
            // Runs before the null check, so the capture form is applied even when no
            // IImageService is found; ResetaTela at the end undoes it.
            PreparaPrint();

            IImageService imageService = DependencyService.Get<IImageService>();
            if (imageService != null)
            {
                try
                {
                    var capturedImage = await imageService.CaptureScreenshotAsync();


                    // The fixed name under LocalApplicationData means each share overwrites the
                    // previous temp file.
                    var tempFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "temp_image.jpg");
                    File.WriteAllBytes(tempFilePath, capturedImage);

                    await imageService.ShareImage(tempFilePath, "image/jpeg");

                    CrossMTAdmob.Current.ShowInterstitial();

                    // Reached only after the awaited ShareImage completes. If an earlier step
                    // throws, the delete is skipped and the file stays until the next share
                    // overwrites it.
                    File.Delete(tempFilePath);
                }
                catch
                {
                    await DisplayAlert("Erro", "Ih Rapaz... alguma coisa deu errado aqui, reinicie seu dispositivo e tente novamenter", "OK");
                    Application.Current.MainPage = new Menu(ano);
                }

            }
            // Placed after the try and catch, so it runs on success, on failure, and when
            // imageService is null, even after the catch has already swapped MainPage to Menu.
            ResetaTela();
        }

        /// <summary>
        /// Leaves by replacing Application.Current.MainPage with a new Menu for the same ano rather
        /// than popping a navigation stack, so this page and its typed text are dropped.
        /// </summary>
        private void Btn_Voltar_Clicked(object sender, EventArgs e)
        {
            Application.Current.MainPage = new Menu(ano);
        }
    }
}
