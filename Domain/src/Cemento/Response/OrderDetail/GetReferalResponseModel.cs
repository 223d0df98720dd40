/*
 * Referal lookup result: a PDF URL plus metadata typed by an infrastructure DTO.
 */
using Infraestructure.Cemento.DTO.Response.OrderDetail;
using System;

namespace Domain.Cemento.Response.OrderDetail
{
    public class GetReferalResponseModel
    {
        public String PdfUrl { get; set; }
        public GetReferalRspMetadataDTO Metadata { get; set; }
    }
}
