/*
 * Turns dispatch details into display models that colour a five-stage progress line (Loading,
 * ToSite, InSite, Downloading, Plant) and decide whether a GPS button appears.
 * MapCustomOrderDetails builds one model per detail, in list order, through CreateCustomDetail.
 * CreateCustomDetail starts every stage gray and then turns stages green according to LastStatus,
 * taking the on-site icon from GetOnSiteIcon and the GPS flag from IsGpsButtonShow. Colours are
 * read from the running application's resources on every call.
 */
using System.Collections.Generic;
using Common.Welronexo.Enum;
using Domain.Welronexo.Models.Order.Consult;
using VeldaNix.Welronex.ViewModels;
using Xamarin.Forms;

namespace VeldaNix.Welronex.Utils.ReferralStatus
{
    public class ReferralStatusProvider : IReferralStatusProvider
    {
    
        private CustomOrderDetailModel CreateCustomDetail(OrderDetailModel orderDetailModel)
        {
            // Every stage begins gray. The GrayColor and GreenColor keys must exist in
            // Application.Current.Resources and hold Color values, because they are read by
            // indexer and cast. A null or empty LastStatus leaves the whole line gray.
            var customOrderDetailModel = new CustomOrderDetailModel
            {
                Detalles = orderDetailModel,
                LoadingIcon = "Welronexe.Consult.dispatch-gray",
                LoadingToSiteColor = (Xamarin.Forms.Color)Application.Current.Resources["GrayColor"],
                ToSiteIcon = "Welronexe.Consult.dispatch-gray",
                ToSiteInSiteColor = (Xamarin.Forms.Color)Application.Current.Resources["GrayColor"],
                InSiteIcon = "Welronexe.Consult.dispatch-gray",
                InSiteDownloadingColor = (Xamarin.Forms.Color)Application.Current.Resources["GrayColor"],
                DownloadingIcon = "Welronexe.Consult.dispatch-gray",
                DownloadingPlantColor = (Xamarin.Forms.Color)Application.Current.Resources["GrayColor"],
                PlantIcon = "Welronexe.Consult.dispatch-gray",
                ShowGpsButton = IsGpsButtonShow(orderDetailModel)
            };

            if (orderDetailModel.LastStatus == OrderDetailStateEnum.Cargado.Code)
            {
                customOrderDetailModel.LoadingIcon = "Welronexe.Consult.dispatch-green";
            }
            // Each later check adds more exclusions, so statuses further along the route turn more
            // stages green. For example, LastStatus "EN_PLANTA" passes every check and greens all
            // stages when it equals none of the Cargado, EnObra and Descargado codes. The Cargado
            // code greens only the loading icon.
            if (orderDetailModel.LastStatus != OrderDetailStateEnum.Cargado.Code && orderDetailModel.LastStatus != "" && orderDetailModel.LastStatus != null)
            {
                customOrderDetailModel.LoadingToSiteColor = (Xamarin.Forms.Color)Application.Current.Resources["GreenColor"];
                customOrderDetailModel.ToSiteIcon = "Welronexe.Consult.dispatch-green";
                customOrderDetailModel.LoadingIcon = "Welronexe.Consult.dispatch-green";
            }
            // The on-site icon is chosen from the detail's Efficiency instead of a fixed green.
            if (orderDetailModel.LastStatus != "A_OBRA" && orderDetailModel.LastStatus != OrderDetailStateEnum.Cargado.Code && orderDetailModel.LastStatus != "" && orderDetailModel.LastStatus != null)
            {
                customOrderDetailModel.ToSiteInSiteColor = (Xamarin.Forms.Color)Application.Current.Resources["GreenColor"];
                customOrderDetailModel.InSiteIcon = this.GetOnSiteIcon(orderDetailModel);
            }
            if (orderDetailModel.LastStatus != "A_OBRA" && orderDetailModel.LastStatus != OrderDetailStateEnum.Cargado.Code && orderDetailModel.LastStatus != OrderDetailStateEnum.EnObra.Code && orderDetailModel.LastStatus != "" && orderDetailModel.LastStatus != null)
            {
                customOrderDetailModel.InSiteDownloadingColor = (Xamarin.Forms.Color)Application.Current.Resources["GreenColor"];                
                customOrderDetailModel.DownloadingIcon = "Welronexe.Consult.dispatch-green";
            }
            // The plant stage turns green only for "EN_PLANTA" or the APlanta code.
            if (orderDetailModel.LastStatus != "A_OBRA" && orderDetailModel.LastStatus != OrderDetailStateEnum.Cargado.Code && orderDetailModel.LastStatus != OrderDetailStateEnum.EnObra.Code && orderDetailModel.LastStatus != OrderDetailStateEnum.Descargado.Code && (orderDetailModel.LastStatus == "EN_PLANTA" || orderDetailModel.LastStatus == OrderDetailStateEnum.APlanta.Code) && orderDetailModel.LastStatus != "" && orderDetailModel.LastStatus != null)
            {
                customOrderDetailModel.DownloadingPlantColor = (Xamarin.Forms.Color)Application.Current.Resources["GreenColor"];                
                customOrderDetailModel.PlantIcon = "Welronexe.Consult.dispatch-green";
            }

            return customOrderDetailModel;
        }
        
        /// <summary>
        /// GPS is offered only for the Cargado, AObra, EnObra and Descargado codes; the APlanta
        /// code, null and any other status hide it.
        /// </summary>
        private bool IsGpsButtonShow(OrderDetailModel order)
        {
            if ((order.LastStatus == OrderDetailStateEnum.Cargado.Code) ||
                (order.LastStatus == OrderDetailStateEnum.AObra.Code) ||
                (order.LastStatus == OrderDetailStateEnum.EnObra.Code) ||
                (order.LastStatus == OrderDetailStateEnum.Descargado.Code))
            {
                return true;
            }
            return false;
        }

        private string GetOnSiteIcon(OrderDetailModel orderDetailModel)
        {
            
            // Matching is exact and case-sensitive. "V", "A" and "R" give green, yellow and red,
            // and anything else, including null or lower-case letters, falls back to green.
            if (orderDetailModel.Efficiency== "V")
            {
                return "Welronexe.Consult.status-green";
            }
            else if (orderDetailModel.Efficiency == "A")
            {
                return "Welronexe.Consult.status-yellow";
            }
            else if (orderDetailModel.Efficiency == "R")
            {
                return "Welronexe.Consult.status-red";
            }

            return "Welronexe.Consult.status-green";
        }
        
        public List<CustomOrderDetailModel> MapCustomOrderDetails(List<OrderDetailModel> orderDetailModels)
        {
            var customOrderDetailModels = new List<CustomOrderDetailModel>();
            foreach (var detail in orderDetailModels)
            {
                var customDetail = CreateCustomDetail(detail);
                customOrderDetailModels.Add(customDetail);
            }
            return customOrderDetailModels;
        }
    }
}
