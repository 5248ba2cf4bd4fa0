using System;
using System.Xml.Serialization;

namespace SurveyToGo.WebServices.Services.Sampler
{
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void DeleteSampleTreeCompletedEventHandler(object sender, DeleteSampleTreeCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void GetSampleTreeByIdCompletedEventHandler(object sender, GetSampleTreeByIdCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void GetSamplesCompletedEventHandler(object sender, GetSamplesCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void InsSamlpleInstaceTreeCompletedEventHandler(object sender, InsSamlpleInstaceTreeCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void InsertSampleTreeCompletedEventHandler(object sender, InsertSampleTreeCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "2.0.50727.42")]
    public delegate void UpdateSampleTreeCompletedEventHandler(object sender, UpdateSampleTreeCompletedEventArgs e);

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "2.0.50727.42")]
    [XmlType(Namespace = "http://STG_WebServices/")]
    public enum eAuthClientType {
        Unknown,
        Designer,
        STGCI,
        PCSurveyor,
        PCReviewer,
        WebClient,
        PDAClient,
        Last
    }
}
