using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml;

namespace dte
{
    public class EnvioDTE
    {
        private XmlDocument _EnvioDTE;

        private object _Digest;

        private object _DTEIncluidos;


        public System.Security.Cryptography.X509Certificates.X509Certificate2 Certificado { get; set; }

        public XmlDocument EnvioDTEFirmado
        {
            get { return _EnvioDTE; }
            set { _EnvioDTE = value; }
        }

        public object IDEnvioDTE { get; set; }

        /// <summary>
        /// Reading returns DBNull.Value instead of null, so the value can go straight into a
        /// database parameter. Setting null, DBNull, the text "null" or the empty string stores
        /// DBNull. Any other value becomes its string form. If that string is longer than 50
        /// characters, the setter throws. The length is checked before Trim, so 48 characters with
        /// three surrounding spaces (51 in all) is rejected.
        /// </summary>
        public object Digest
        {
            get {
                if (_Digest == null)
                    return System.DBNull.Value;
                else
                    return _Digest;
            }
            set {
                // Definimos la longitud que tendrá nuestro Digest (Firma Electrónica)
                int longitud = 50;
                if (value == null)
                    _Digest = System.DBNull.Value;
                else if ((value.Equals("null") | value == System.DBNull.Value))
                    _Digest = System.DBNull.Value;
                else if ((value.Equals("")))
                    _Digest = System.DBNull.Value;
                else if (value.ToString().Length > longitud)
                    throw new Exception("El digest del envio no puede tener más de " + longitud.ToString() + " carácteres");
                else
                    _Digest = value.ToString().Trim();
            }
        }

        public EnvioDTE_Caratula Caratula { get; set; }

        /// <summary>
        /// Reading this before it has been set throws, so every envelope must have its list
        /// assigned first. The setter compares exact runtime types, so only List&lt;DTE&gt; and
        /// List&lt;string&gt; are accepted. Subclasses and other collections are rejected.
        /// </summary>
        public object DTEincluidos
        {
            get {
                if (_DTEIncluidos == null)
                    throw new Exception("El listado de los DTE incluidos en un envio no puede estar vacío.");
                else
                    return _DTEIncluidos;
            }
            set {
                // Comprobamos que el tipo de dato de lo que estaríamos agregando es una lista del objeto DTE, o bien, una
                // lista del tipo de dato String
                if (typeof(List<DTE>) == value.GetType() |
                typeof(List<string>) == value.GetType())
                    _DTEIncluidos = value;
                else
                    throw new Exception("El valor proporcionado debe ser de tipo List<DTE> o List<string>.");
            }
        }

        public XmlDocument crearEnvioDTEXML(EnvioDTE envioDTE)
        {
            StringBuilder envioDTE_XML = new StringBuilder();
            envioDTE_XML.AppendLine(@"<?xml version=""1.0"" encoding=""ISO-8859-1""?>");
            envioDTE_XML.Append(@"<EnvioDTE xmlns=""http://www.sii.cl/SiiDte"" ");
            envioDTE_XML.Append(@"xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" ");
            envioDTE_XML.Append(@"version=""1.0"" ");
            envioDTE_XML.AppendLine(@"xsi:schemaLocation=""http://www.sii.cl/SiiDte EnvioDTE_v10.xsd"">");
            envioDTE_XML.AppendLine(@"<SetDTE ID=""" + envioDTE.IDEnvioDTE?.ToString() + @""">");
            // A la variable que tiene la caratula la rellenamos con un método que convierte el objeto Caratula en el XML necesario
            // la caratula.
            envioDTE_XML.Append(crearCaratulaXML(envioDTE).OuterXml);
            // Agregamos los DTE según el tipo de listado que tenemos en memoria, sea una lista del tipo <DTE> o de
            // tipo String.
            if (envioDTE.DTEincluidos.GetType() == typeof(List<DTE>))
            {
                // Each signed DTE is a full document of its own. Its XML declaration (whatever line
                // end follows it) and its repeated xsi namespace declaration are removed so it
                // can sit as a child of SetDTE.
                foreach (DTE dte in (List<DTE>)envioDTE.DTEincluidos)
                    envioDTE_XML.Append(
                        dte.DTETimbradoFirmado.OuterXml
                            .Replace(@"<?xml version=""1.0"" encoding=""ISO-8859-1""?>", "")
                            .Replace(@"xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""", ""));
            }
            else if (envioDTE.DTEincluidos.GetType() == typeof(List<string>))
            {
                // Strings get the same clean-up as the DTE objects. They must already be complete
                // signed DTE XML, because they are pasted in as written.
                foreach (string dte in (List<string>)envioDTE.DTEincluidos)
                    envioDTE_XML.Append(
                        dte
                            .Replace(@"<?xml version=""1.0"" encoding=""ISO-8859-1""?>", "")
                            .Replace(@"xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance""", ""));
            }
            envioDTE_XML.AppendLine(@"</SetDTE>");
            envioDTE_XML.AppendLine(@"</EnvioDTE>");
            // Para no volarme el round-trip, debo de preservar los espacios en blanco, sino, vamos a volarnos la firma
            // que tenemos que generar más adelante.
            XmlDocument EnvioDTE_XmlDocument = new XmlDocument();
            // Whitespace must survive loading. The signature computed next covers the text exactly
            // as built, and any reformatting would break it.
            EnvioDTE_XmlDocument.PreserveWhitespace = true;
            EnvioDTE_XmlDocument.LoadXml(envioDTE_XML.ToString().Trim());
            // Por último, firmamos todo el documento, para que al final, quede firmado de manera electrónica.
            Helper.FirmarDocumentoXml(ref EnvioDTE_XmlDocument, envioDTE.Certificado, envioDTE.IDEnvioDTE.ToString());
            // The signed document is also kept on this instance, so EnvioDTEFirmado returns it
            // afterwards.
            this._EnvioDTE = EnvioDTE_XmlDocument;
            return EnvioDTE_XmlDocument;
        }

        /// <summary>
        /// Builds the cover sheet and counts the included documents by TipoDTE. One row is kept per
        /// type, in the order each type is first seen. For example, types 33, 33, 61 give SubTotDTE
        /// 33→2 and 61→1.
        /// </summary>
        private XmlDocument crearCaratulaXML(EnvioDTE envioDTE)
        {
            // Creamos una tabla en memoria, donde guardaremos los tipos de los DTE's y la cantidad,
            // para efectos de la elaboración de la caratula, ya que ésta incluye esta información.
            DataTable dt_tipodte = new DataTable();
            // Columns added without a type hold strings. That is why Cantidad is parsed before it
            // is incremented.
            dt_tipodte.Columns.Add("TipoDTE");
            dt_tipodte.Columns.Add("Cantidad");
            // Estos ocuparan su espacio sólo si tenemos los DTE's almacenados en memoria.
            List<DTE> listadteIncluidosDTE = new List<DTE>();
            // Iniciamos las variables para guardar los DTE en formato String o formato DTE, según lo que escogió el
            // desarrollador.
            List<string> listadteIncluidosStr = new List<string>();
            if (envioDTE.DTEincluidos.GetType() == typeof(List<DTE>))
            {
                listadteIncluidosDTE = (List<DTE>)envioDTE.DTEincluidos;
                Boolean existeFila = false;
                foreach (DTE dte in listadteIncluidosDTE)
                {
                    existeFila = false;
                    // Primeramente debo de obtener el Namespace de los documentos DTE
                    XmlNamespaceManager nsMgrdte = new XmlNamespaceManager(dte.DTEsolo.NameTable);
                    // Luego, se lo agregamos al NamespaceManager
                    nsMgrdte.AddNamespace("sii", dte.DTEsolo.DocumentElement.NamespaceURI);
                    // The direct children of the DTE root are searched for TipoDTE. The prefix is
                    // bound to whatever namespace the document root actually uses.
                    XmlNodeList xmlDTE = dte.DTEsolo.SelectNodes(@"/sii:DTE/*", nsMgrdte);
                    // A type that is already present gets its count raised. existeFila tells the
                    // step below whether a new row is needed.
                    foreach (DataRow dr in dt_tipodte.Rows)
                    {
                        if (dr["TipoDTE"].ToString() ==
                            Helper.BuscarNodoPorNombre(xmlDTE, "TipoDTE").InnerText.ToString())
                        {
                            dr["Cantidad"] = int.Parse(dr["Cantidad"].ToString()) + 1;
                            existeFila = true;
                        }
                    }

                    // This is the first document of this type, so its row starts at 1.
                    if (!existeFila)
                    {
                        DataRow row = dt_tipodte.NewRow();
                        row["TipoDTE"] = Helper.BuscarNodoPorNombre(xmlDTE, "TipoDTE").InnerText.ToString();
                        row["Cantidad"] = 1;
                        dt_tipodte.Rows.Add(row);
                    }
                }
            }
            else if (envioDTE.DTEincluidos.GetType() == typeof(List<string>))
            {
                listadteIncluidosStr = (List<string>)envioDTE.DTEincluidos;
                Boolean existeFila = false;
                foreach (string dte in listadteIncluidosStr)
                {
                    existeFila = false;
                    // String entries are parsed here only to read their type. The text appended to
                    // the envelope is still the original string.
                    XmlDocument xmldte = new XmlDocument();
                    xmldte.PreserveWhitespace = true;
                    xmldte.LoadXml(dte);
                    // Primeramente debo de obtener el Namespace de los documentos DTE
                    XmlNamespaceManager nsMgrdte = new XmlNamespaceManager(xmldte.NameTable);
                    // Luego, se lo agregamos al NamespaceManager
                    nsMgrdte.AddNamespace("sii", xmldte.DocumentElement.NamespaceURI);
                    XmlNodeList xmlDTE = xmldte.SelectNodes(@"/sii:DTE/*", nsMgrdte);
                    foreach (DataRow dr in dt_tipodte.Rows)
                    {
                        if (dr["TipoDTE"].ToString() ==
                            Helper.BuscarNodoPorNombre(xmlDTE, "TipoDTE").InnerText.ToString())
                        {
                            dr["Cantidad"] = int.Parse(dr["Cantidad"].ToString()) + 1;
                            existeFila = true;
                        }
                    }

                    if (!existeFila)
                    {
                        DataRow row = dt_tipodte.NewRow();
                        row["TipoDTE"] = Helper.BuscarNodoPorNombre(xmlDTE, "TipoDTE").InnerText.ToString();
                        row["Cantidad"] = 1;
                        dt_tipodte.Rows.Add(row);
                    }
                }
            }
            // Iniciamos el proceso de creación en sí de la Caratula
            StringBuilder strCaratula = new StringBuilder();
            strCaratula.AppendLine(@"<Caratula version=""1.0"">");
            strCaratula.AppendLine(@"<RutEmisor>" + envioDTE.Caratula.RutEmisor + @"</RutEmisor>");
            strCaratula.AppendLine(@"<RutEnvia>" + envioDTE.Caratula.RutEnvia + @"</RutEnvia>");
            strCaratula.AppendLine(@"<RutReceptor>" + envioDTE.Caratula.RutReceptor + @"</RutReceptor>");
            // A null date or timestamp produces an empty element, because of the null-conditional
            // call.
            strCaratula.AppendLine(@"<FchResol>" + envioDTE.Caratula.FechaResolucion?.ToString() + @"</FchResol>");
            strCaratula.AppendLine(@"<NroResol>" + envioDTE.Caratula.NumeroResolucion + @"</NroResol>");
            strCaratula.AppendLine(@"<TmstFirmaEnv>" + envioDTE.Caratula.TimeStamp?.ToString() + @"</TmstFirmaEnv>");
            // Generamos los subtotales para proceder a agregarlos luego
            List<EnvioDTE_CaratulaSubTotales> listSubtotales =
                new List<EnvioDTE_CaratulaSubTotales>();
            // Each table row becomes both a SubTotDTE element and a subtotal object, so the XML
            // and the objects always agree.
            foreach (DataRow dr in dt_tipodte.Rows)
            {
                strCaratula.AppendLine(@"<SubTotDTE>");
                strCaratula.AppendLine(@"<TpoDTE>" + dr["TipoDTE"].ToString() + @"</TpoDTE>");
                strCaratula.AppendLine(@"<NroDTE>" + dr["Cantidad"].ToString() + @"</NroDTE>");
                strCaratula.AppendLine(@"</SubTotDTE>");
                listSubtotales.Add(new EnvioDTE_CaratulaSubTotales()
                {
                    TipoDTE = dr["TipoDTE"].ToString(),
                    CantidadDocumentos = dr["Cantidad"].ToString()
                });
            }

            strCaratula.AppendLine(@"</Caratula>");
            // The argument's cover sheet is updated in place and also assigned to this instance.
            // Both therefore end up sharing the computed subtotals.
            envioDTE.Caratula.Subtotales = listSubtotales;
            Caratula = envioDTE.Caratula;
            // Llegó el momento de convertir toda la información que contiene este StringBuilder en un XML y devolverlo.
            XmlDocument caratulaXmlDocument = new XmlDocument();
            caratulaXmlDocument.PreserveWhitespace = true;
            // The cover sheet is parsed with whitespace preserved. Its text then goes into the
            // envelope unchanged before signing.
            caratulaXmlDocument.LoadXml(strCaratula.ToString());
            return caratulaXmlDocument;
        }

        /// <summary>
        /// Loads an existing envelope into a new EnvioDTE, leaving this instance untouched. soloXML
        /// is passed through unchanged to each DTE reader.
        /// </summary>
        public EnvioDTE leerEnvioDTEXML(string envioXML, bool soloXML)
        {
            // Instanciamos la variable donde contendremos todo lo que leeremos 
            XmlDocument EnvioDTEXML = new XmlDocument();
            EnvioDTEXML.PreserveWhitespace = true;
            // Whitespace is preserved so the stored EnvioDTEFirmado keeps the exact signed text.
            EnvioDTEXML.LoadXml(envioXML);
            // Nicialmente armaremos un Namespace Manager para obtener el correcto nodo
            XmlNamespaceManager nsMgr = new XmlNamespaceManager(EnvioDTEXML.NameTable);
            // Luego, se lo agregamos al NamespaceManager
            nsMgr.AddNamespace("sii", EnvioDTEXML.DocumentElement.NamespaceURI);
            // Instanciamos la clase y trabajamos con los namespaces que estamos manejando
            EnvioDTE envioDTE = new EnvioDTE();
            // The search starts from the root EnvioDTE element, and the lookups below run by name
            // against that node list.
            XmlNodeList envioDTENode = EnvioDTEXML.SelectNodes(@"sii:EnvioDTE", nsMgr);
            // Buscamos un atributo en el nodo
            envioDTE.IDEnvioDTE = Helper.BuscarNodoPorNombre(envioDTENode, "SetDTE").Attributes["ID"].InnerText;
            // The digest may be written with no prefix, with "ds:" or with "dsig:", so each form
            // is tried in turn. If none is found, Digest stays unset and reads back as DBNull.
            try
            {
                envioDTE.Digest = Helper.BuscarNodoPorNombre(envioDTENode, "DigestValue").InnerText;
            }
            catch
            {
                try
                {
                    envioDTE.Digest = Helper.BuscarNodoPorNombre(envioDTENode, "ds:DigestValue").InnerText;
                }
                catch
                {
                    try
                    {
                        envioDTE.Digest = Helper.BuscarNodoPorNombre(envioDTENode, "dsig:DigestValue").InnerText;
                    }
                    catch
                    {
                    }
                }
            }

            envioDTE.EnvioDTEFirmado = EnvioDTEXML; // Llenamos el XML de la variable para tenerlo a nuestra disposición
            EnvioDTE_Caratula caraturaEnvioDTE = new EnvioDTE_Caratula();
            caraturaEnvioDTE.RutEmisor = Helper.BuscarNodoPorNombre(envioDTENode, "RutEmisor").InnerText;
            caraturaEnvioDTE.RutEnvia = Helper.BuscarNodoPorNombre(envioDTENode, "RutEnvia").InnerText;
            caraturaEnvioDTE.RutReceptor = Helper.BuscarNodoPorNombre(envioDTENode, "RutReceptor").InnerText;
            caraturaEnvioDTE.FechaResolucion = Helper.BuscarNodoPorNombre(envioDTENode, "FchResol").InnerText;
            caraturaEnvioDTE.NumeroResolucion = Helper.BuscarNodoPorNombre(envioDTENode, "NroResol").InnerText;
            caraturaEnvioDTE.TimeStamp = Helper.BuscarNodoPorNombre(envioDTENode, "TmstFirmaEnv").InnerText;
            // Debo de leer los Subtotales
            List<EnvioDTE_CaratulaSubTotales> caratulasSubTotalesDocumentos =
                new List<EnvioDTE_CaratulaSubTotales>();
            // A SubTotDTE missing TpoDTE or NroDTE still adds an entry, with that property left
            // unset.
            XmlNodeList subtotalesDTEs =
                EnvioDTEXML.SelectNodes(".//sii:EnvioDTE/sii:SetDTE/sii:Caratula/sii:SubTotDTE", nsMgr);
            foreach (XmlNode subtotalDTE in subtotalesDTEs)
            {
                EnvioDTE_CaratulaSubTotales subtotales = new EnvioDTE_CaratulaSubTotales();
                if (subtotalDTE["TpoDTE"] != null)
                    subtotales.TipoDTE = subtotalDTE["TpoDTE"].InnerText;
                if (subtotalDTE["NroDTE"] != null)
                    subtotales.CantidadDocumentos = subtotalDTE["NroDTE"].InnerText;
                caratulasSubTotalesDocumentos.Add(subtotales);
            }

            caraturaEnvioDTE.Subtotales = caratulasSubTotalesDocumentos; // Caratulas SubTotales
            envioDTE.Caratula = caraturaEnvioDTE;
            // One DTE instance serves only as the reader. Each call to leerDTEXML supplies the
            // object that is added to the list.
            DTE DocTributario = new DTE(); // Esta clase es usada para traspasar todos los DTE leidos a este listado
            List<DTE> DTE_incluidos = new List<DTE>();
            XmlNodeList ListaDTE = EnvioDTEXML.SelectNodes(@"sii:EnvioDTE/sii:SetDTE/sii:DTE", nsMgr);
            foreach (XmlNode DTE_Element in ListaDTE)
                DTE_incluidos.Add(DocTributario.leerDTEXML(DTE_Element, nsMgr, soloXML));

            // After reading, the list is always List<DTE>, even if the envelope was originally
            // built from strings.
            envioDTE.DTEincluidos = DTE_incluidos; // DTE incluidos en este envio como listado de DTE
            return envioDTE; // Devolvemos la clase cargada con los datos del XML
        }
    }
}
