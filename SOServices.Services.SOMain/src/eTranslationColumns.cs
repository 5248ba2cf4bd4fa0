namespace SOServices.Services.SOMain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum eTranslationColumns {
        
        /// <remarks/>
        SrcValue,
        
        /// <remarks/>
        EntityType,
        
        /// <remarks/>
        SrcDescription,
        
        /// <remarks/>
        ID,
        
        /// <remarks/>
        DestValue,
        
        /// <remarks/>
        DestDescription,
        
        /// <remarks/>
        HierarchyID,
        
        /// <remarks/>
        HierarchyItemID,
        
        /// <remarks/>
        HierarchyItemType,
        
        /// <remarks/>
        Dirty,
    }
}
