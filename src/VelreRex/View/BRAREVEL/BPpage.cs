/*
 * Lists products by ProductName and opens a tapped product's URL through Device.OpenUri. The list
 * appears empty at once and is filled when GetProducts returns SUCCESS. Other codes show the
 * server's message in an alert, except SESSION_EXPIRE, which leaves the list empty.
 */
using System;
using Xamarin.Forms;

using Models;
using Data;
using VelreRex.Resx;

namespace VelreRex.View.BRAREVEL
{
    /// <summary>
    /// The products the user can buy; a tap opens the product's page.
    /// </summary>
    public class BPpage : ContentPage
    {
        readonly ListView products = new ListView { StyleId = "products" };

        public BPpage()
        {
            Title = AppResources.lbl_buy_products;
            products.ItemTemplate = new DataTemplate(() =>
            {
                var cell = new TextCell();
                cell.SetBinding(TextCell.TextProperty, "ProductName");
                return cell;
            });
            // The tapped item is cast to ValuePackProductDetail and its URL is parsed by the Uri
            // constructor, which throws on a null or malformed link.
            products.ItemTapped += (sender, e) => Device.OpenUri(new Uri(((ValuePackProductDetail)e.Item).URL));
            Content = products;
            Load();
        }

        async void Load()
        {
            var detail = await WSRecruitment.GetProducts();
            if (detail.Response.Code.Equals((int)Vars.QueryReturnEnum.SUCCESS))
            {
                products.ItemsSource = detail.Products;
            }
            else if (!detail.Response.Code.Equals((int)Vars.QueryReturnEnum.SESSION_EXPIRE))
            {
                await DisplayAlert(AppResources.err_title, detail.Response.Message, AppResources.msg_ok);
            }
        }
    }
}
