/*
 * Exposes a WCF REST contract for WMTS requests: the root path maps to KvpGet,
 * {version}/wmtscapabilities.xml maps to the capabilities method, and six RESTful tile templates
 * cover .png and .jpg, each with style, without style, or with style and a leading version.
 */
using System;
using System.ServiceModel;
using System.IO;
using System.ServiceModel.Web;

namespace GalbeRo.Services.Interfaces.WMTS
{
    [ServiceContract]
    public interface IWMTSService
    {
        [OperationContract]
        [WebGet(UriTemplate = "")]
        Stream KvpGet();

        /// <summary>
        /// Has two segments, so it never overlaps the tile templates, which have five to seven.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "{version}/wmtscapabilities.xml")]
        Stream RestfullGetCapabilities(string version);

        /// <summary>
        /// Six segments ending in .png: a request such as layer/style/set/matrix/row/col.png lands
        /// here.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "{layer}/{style}/{tileMatrixSet}/{tileMatrix}/{tileRow}/{tileCol}.png")]
        Stream RestfullGetTile(string layer, string style, string tileMatrixSet, string tileMatrix, string tileRow, string tileCol);


        /// <summary>
        /// Five segments ending in .png, without style, so layer/set/matrix/row/col.png lands here
        /// instead of on RestfullGetTile.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "{layer}/{tileMatrixSet}/{tileMatrix}/{tileRow}/{tileCol}.png")]
        Stream RestfullGetTile2(string layer, string tileMatrixSet, string tileMatrix, string tileRow, string tileCol);


        /// <summary>
        /// Seven segments ending in .png, with version in front of the same six segments
        /// RestfullGetTile takes.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "{version}/{layer}/{style}/{tileMatrixSet}/{tileMatrix}/{tileRow}/{tileCol}.png")]
        Stream RestfullGetTile3(string version, string layer, string style, string tileMatrixSet, string tileMatrix, string tileRow, string tileCol);



        /// <summary>
        /// Same six segments as RestfullGetTile, told apart only by the .jpg extension.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "{layer}/{style}/{tileMatrixSet}/{tileMatrix}/{tileRow}/{tileCol}.jpg")]
        Stream RestfullGetTile4(string layer, string style, string tileMatrixSet, string tileMatrix, string tileRow, string tileCol);


        /// <summary>
        /// Five segments ending in .jpg, the .jpg counterpart of RestfullGetTile2.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "{layer}/{tileMatrixSet}/{tileMatrix}/{tileRow}/{tileCol}.jpg")]
        Stream RestfullGetTile5(string layer, string tileMatrixSet, string tileMatrix, string tileRow, string tileCol);


        /// <summary>
        /// Seven segments ending in .jpg, the .jpg counterpart of RestfullGetTile3.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "{version}/{layer}/{style}/{tileMatrixSet}/{tileMatrix}/{tileRow}/{tileCol}.jpg")]
        Stream RestfullGetTile6(string version, string layer, string style, string tileMatrixSet, string tileMatrix, string tileRow, string tileCol);
    }
}
