using System;
using System.Collections.Generic;
using System.Xml;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text;
using JetBrains.Annotations;

namespace LanbeVio.FileOperations.AvaXml;

/// <summary>
/// Walks an XML document node by node: a cursor (AktNode) moves through siblings and is saved on a
/// stack when stepping into children.
/// </summary>
public abstract class SimpleXmlParser
{
    #region Properties

    protected XmlNode AktNode;
    protected XmlNode AttribNode;

    protected bool BAttribSet;
    protected bool BMixedContent;
    protected XmlDocument Doc;
    protected bool LastElementTableCell;

    #endregion
    protected AvaError Ae;

    #region Methods

    //---------------------------------------------------------------------------
    //  Beschreibung: Der Parser wird initialisiert.
    //---------------------------------------------------------------------------
    protected void InitParser([NotNull] LargeString langtext, [NotNull] AvaError ae)
    {
        _stackState = [];

        Doc = new XmlDocument();

        var root = Doc.CreateElement("doc");
        Ae = ae;
        AktNode = null;
        AttribNode = null;
        BAttribSet = false;
        BMixedContent = false;

        try
        {
            // The long text is parsed as the content of a "doc" root element, so text made of
            // several top-level elements still gives one well-formed document.
            root.InnerXml = (string)langtext;
        }
        catch
        {
            try
            {
                // Second try with two known broken tag sequences replaced; if that also fails, the
                // error is reported and the parser has no current node, so nothing is parsed.
                root.InnerXml = ((string)langtext).Replace("br / />", "br /></b>").Replace("</<br />", "</p><br />");
            }
            catch (Exception e)
            {
                ae?.OnError("XML Parsing", ErrorType.Error, e.Message);
                return;
            }
        }

        Doc.AppendChild(root);
        AktNode = Doc.DocumentElement;
    }

    //---------------------------------------------------------------------------
    //  Beschreibung: Retten der State-Informationen
    //---------------------------------------------------------------------------
    protected void Push()
    {
        // With no current node nothing is pushed, so a matching Pop then goes up one level further
        // than expected or leaves AktNode null.
        if (AktNode != null)
        {
            State sNew;
            sNew.Node = AktNode;
            sNew.BMixedContent = BMixedContent;
            _stackState.Push(sNew);
        }
    }
    //---------------------------------------------------------------------------
    //  Beschreibung: Schrittweise hochhangeln
    //---------------------------------------------------------------------------
    protected void Pop()
    {
        if (_stackState.Count > 0)
        {
            // aktuellen Kontext retten
            State sNew = _stackState.Pop();
            AktNode = sNew.Node;
            BMixedContent = sNew.BMixedContent;
        }
        else
        {
            // Popping an empty stack ends the walk, because AktNode becomes null.
            AktNode = null;
        }
    }

    //---------------------------------------------------------------------------
    //  Beschreibung: Liefert den NodeType des aktuellen Knotens. Rückgabe: None wenn kein Eintrag
    //---------------------------------------------------------------------------
    protected XmlNodeType GetNodeType()
    {
        return (AktNode == null) ? XmlNodeType.None : AktNode.NodeType;
    }

    //---------------------------------------------------------------------------
    //  Beschreibung: Liefert den Elementnamen in einen String. Rückgabe: '' wenn kein Eintrag
    //---------------------------------------------------------------------------
    protected string ElementName()
    {
        var elemName = "";
        // After Attrib_Set, name and text come from the attribute until Attrib_Reset is called.
        if (BAttribSet)
        {
            if (AttribNode != null)
            {
                elemName = AttribNode.LocalName;
            }
        }
        else if (AktNode != null)
        {
            elemName = AktNode.LocalName;
        }

        return elemName;
    }

    //---------------------------------------------------------------------------
    //  Beschreibung: Liefert den Inhalt des aktuellen Elements in einen String
    //---------------------------------------------------------------------------
    protected string TextContent()
    {
        string text = null;

        if (BAttribSet)
        {
            if (AttribNode != null)
            {
                text = AttribNode.InnerText;
            }
        }
        else if (AktNode != null)
        {
            text = AktNode.InnerText;
        }

        return text;
    }

    //---------------------------------------------------------------------------
    //  Beschreibung: Eine Stufe absteigen.
    //---------------------------------------------------------------------------
    protected void StepIn(bool bMixed)
    {
        // Sichern der aktiven Einstellung (State)
        Push();
        // Den Schaltzustand für den Mixed Content muss man aus der XML-Struktur heraus entscheiden
        BMixedContent = bMixed;
        // Zunächst aktuellen Knoten auf ersten Kindknoten setzen
        AktNode = AktNode?.FirstChild;
        // In mixed content text nodes count as positions too; otherwise only elements do, so
        // comments and whitespace are always skipped.
        if (BMixedContent)
        {
            // Text-Knoten auch zulassen.
            while (AktNode != null && AktNode.NodeType != XmlNodeType.Element && AktNode.NodeType != XmlNodeType.Text)
            {
                AktNode = AktNode.NextSibling;
            }
        }
        else
        {
            // Nur Element-Knoten erlauben.
            while (AktNode != null && AktNode.NodeType != XmlNodeType.Element)
            {
                AktNode = AktNode.NextSibling;
            }
        }
    }

    //---------------------------------------------------------------------------
    //  Beschreibung: Eine Stufe aufsteigen.
    //---------------------------------------------------------------------------
    protected void StepOut()
    {
        Pop();
    }

    //---------------------------------------------------------------------------
    //  Beschreibung: Zum nächsten Element bewegen.
    //---------------------------------------------------------------------------
    protected void NextElement()
    {
        if (AktNode == null)
        {
            return;
        }

        if (BMixedContent)
        {
            // Text-Knoten auch zulassen.
            do
            {
                AktNode = AktNode.NextSibling;
                if (AktNode == null || AktNode.NodeType == XmlNodeType.Element || AktNode.NodeType == XmlNodeType.Text)
                {
                    break;
                }
            }
            while (true);
        }
        else
        {
            // Nur Element-Knoten erlauben.
            do
            {
                AktNode = AktNode.NextSibling;
            }
            while (AktNode != null && AktNode.NodeType != XmlNodeType.Element);
        }
    }

    //---------------------------------------------------------------------------
    //  Beschreibung: Liefert true  - wenn Attribut im aktuellen Knoten gesetzt ist
    //                        false - wenn das Attribut nicht existiert
    //---------------------------------------------------------------------------
    protected bool Attrib_Set(string elemName)
    {
        if (AktNode == null)
        {
            return false;
        }

        if (AktNode.Attributes != null)
        {
            // AttribNode is only replaced when the node has attributes; on a node without any a
            // value from earlier remains and can give a wrong true.
            AttribNode = AktNode.Attributes[elemName];
        }

        if (AttribNode == null)
        {
            return false;
        }

        BAttribSet = true;
        return true;
    }

    //---------------------------------------------------------------------------
    //  Beschreibung: Setzt de Attribut auf den Default wieder zurück, d.h. Rückgabe im aktuellen Element
    //---------------------------------------------------------------------------
    protected void Attrib_Reset()
    {
        AttribNode = null;
        BAttribSet = false;
    }

    //---------------------------------------------------------------------------
    //  Beschreibung: Ermittelt den Wert des Attributs. Rückgabe ist der Wert als
    //                das queryElem. Es muss per default ein Attrib_Reset ausgelöst
    //                werden, damit wieder ein Rückgriff auf das Elementinnere ist.
    //---------------------------------------------------------------------------
    protected string Attrib_Find(string elemName)
    {
        string query = null;

        // The attribute state is reset right after reading, so later calls work on the element
        // again.
        if (Attrib_Set(elemName))
        {
            // Wert kann als String gelesen werden
            query = TextContent();
            // danach ist wieder Attribut Reset
            Attrib_Reset();
        }
        return query;
    }
    #endregion

    struct State
    {
        public XmlNode Node;
        public bool BMixedContent;
    }

    private Stack<State> _stackState;
}
