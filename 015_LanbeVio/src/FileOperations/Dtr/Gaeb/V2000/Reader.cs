using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.FileOperations.Dtr.Gaeb.Utils;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace LanbeVio.FileOperations.Dtr.Gaeb.V2000
{
    /// <summary>
    /// Instanziert einen GAEB Reader 2000
    /// </summary>
    public class Reader : ReaderWriter
    {
        /// <summary>
        /// Der Lexer des Readers, öffentlich für die Konvertierung, da der Sonderfall im Lexer behandelt wird
        /// </summary>
        public Lexer lexer;
        private Encoding? encoding;


        /// <summary>
        /// Liest eine Datei im GAEB 2000 Format ein, gibt Fehler und Meldungen bei der gegebenen AvaError Klasse aus.
        /// </summary>
        /// <param name="file">Datei Stream aus welcher gelesen werden soll</param>
        /// <param name="ae">Die zu benutzende AvaError Referenz</param>
        /// <returns>Das gelesene GAEB Objekt</returns>
        public static GAEB ReadGAEB2000( StreamReader file, AvaError ae )
        {
            GAEB? gaeb = null;
            using( Reader rw = new Reader( file, ae ) )
            {
                using( File f = new File( rw ) )
                {
                    // The File parser sets gaeb through the reference. On a file without a root
                    // object it may remain null, even though the code below still uses it with the
                    // null-forgiving operator.
                    f.doFile( ObjectPointer.Ref.Of( () => gaeb! ) );

                    // Position numbers are mapped only after the whole file is read, so they are
                    // converted with every record available.
                    Utils.OZMapper om = new Utils.OZMapper( gaeb!, Utils.OZHelper.FileFormat.f2000 );
                    om.MapAfterRead();

                    if( gaeb is not null )
                        gaeb.rnoPartIstOZ = true;

                    return gaeb!;
                }
            }
        }

        /// <summary>
        /// Instanziert den Reader 2000
        /// </summary>
        /// <param name="fileIn">Die Datei als StreamReader</param>
        /// <param name="eh">Die benutze AvaError Klasse</param>
        public Reader( StreamReader fileIn, AvaError eh ) : base( eh )
        {
            lexer = new Lexer( this, fileIn );
            encoding = fileIn.CurrentEncoding;
        }

        /// <summary>
        /// Gib ausgewählte System-Ressourcen frei.
        /// </summary>
        /// <param name="disposing">
        ///   <see langword="true" /> um sowohl verwaltete als auch nicht verwaltete Ressourcen freizugeben;
        ///   <see langword="false" /> um nur nicht verwaltete Ressourcen freizugeben.
        /// </param>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                lexer?.Dispose();
            }

        }

        /// <summary>
        /// Gibt einen Fehler bzw. eine Meldung mit Kontext und Zeilennummer aus. Fehler werden als Warnung gemeldet.
        /// </summary>
        /// <param name="type">ErrorType um anzugeben welcher Art der Fehler/Meldung ist </param>
        /// <param name="msg"> Fehlermeldungstext</param>
        /// <param name="args"> Argumente für das Text Template</param>
        public override void Error( ErrorType type, string msg, params object[] args )
        {
            // The message is formatted here once, and the result is passed on as an argument.
            // Braces inside the message text therefore don't affect the outer "{0}{1} [{2}]"
            // template.
            string s = string.Format( msg, args );
            // Parsing errors are downgraded to warnings so that reading continues. Other types
            // pass through unchanged. The line number comes from the current lookahead, so reading
            // it can lex the next token.
            ErrorHandler.OnError( "", (type == ErrorType.Error ? ErrorType.Warning : type), "{0}{1} [{2}]",
                                 GetContext(), s, lexer.LookAhead.zeile );
        }

        private bool TestLookAhead( string tag )
        {
            return ( String.Compare( tag, lexer.LookAhead.name, StringComparison.OrdinalIgnoreCase ) == 0 );
        }

        /// <summary>
        /// Gibt an, dass der Reader ein Reader ist
        /// </summary>
        /// <returns>liefert immer true für Reader</returns>
        public override bool IsReader() { return true; }
        /// <summary>
        /// Wirft eine Ausnahme, wenn das Encoding geändert wird
        /// </summary>
        /// <param name="charset">Gesetzter Text Charset</param>
        /// <exception cref="GaebEncodingChanged">geworfen, wenn encoding nicht das gleiche ist wie der gesetzte Text Charset</exception>
        public override void TestEncoding( Charset charset )
        {
            // Once a mismatch has been seen, encoding is null. Later calls then do nothing, so the
            // change is thrown only once.
            if( encoding != null )
            {
                Encoding cenc = CharsetToEncoding( charset );
                if( !cenc.Equals( encoding ) )
                {
                    encoding = null;
                    // Throwing stops reading. The caller can then read the data again with the
                    // encoding carried by the exception.
                    throw new GaebEncodingChanged( cenc );
                }
            }
        }
        /// <summary>
        ///  Liest den nächsten vom Lexer geholten string in einen enum.
        ///  Gibt einen Fehler wenn dieser nicht vorhanden ist.
        /// </summary>
        /// <typeparam name="TYPE">der Typ des zu setzenden Objekts, muss Enum sein</typeparam>
        /// <param name="value">ObjektreferenzInhalt welcher als enum benutzt wird</param>
        /// <param name="options">Optionen in der Enumeration</param>
        public override void Enum<TYPE>( ObjectPointer.Ref<TYPE> value, params EnumOptionInfo[] options )
        {
            string str = GetLexerString();
            foreach( EnumOptionInfo eoi in options )
            {
                if( String.Compare( str, eoi.tag, StringComparison.OrdinalIgnoreCase ) == 0 )
                {
                    value.Value = (TYPE)(object)eoi.en;
                    return;
                }
            }
            Error( ErrorType.Error, "Aufzählung {0} ungültig!", str );
        }
        /// <summary>
        /// Holt den Datenwert für ein Strukturfeld
        /// </summary>
        /// <param name="fi">Struktur</param>
        public override void DoStruktur( params StrukturFeldInfo[] fi )
        {
            // Structure fields are separated by '|' only while the lexer is in Struktur state. The
            // lexer returns to Normal at the end, even though ParseDaten may already have reset it
            // at a '#' or '['.
            lexer.SetInStruktur( true );
            foreach( StrukturFeldInfo sfi in fi )
            {
                sfi.Exec( this );
            }
            lexer.SetInStruktur( false );
        }

        /// <summary>
        /// Führt den action Code für ein Strukturfeld aus.
        /// </summary>
        /// <typeparam name="TYPE">Typ des Werts im Strukturfeld</typeparam>
        /// <param name="value">Referenz des zu füllenden Objekts</param>
        /// <param name="func">Das refFunc Callback</param>
        /// <param name="required">Ob das Feld optional ist</param>
        public override void DoStrukturFeld<TYPE>( ObjectPointer.Ref<TYPE> value, refFunc<TYPE> func, bool required = true )
        {
            // The error is only reported. func still runs and reports again when it reads the
            // non-data token.
            if( lexer.LookAhead.type != Symbol.Type.Daten )
            {
                Error( ErrorType.Error, "Daten erwartet!" );
            }
            func( value );
        }

        /// <summary>
        /// Gibt true für TestElement zurück, wenn das `LookAhead.type=Symbol.Type.BeginElement` und `LookAhead.name = tag`
        /// </summary>
        /// <typeparam name="TYPE">der Typ des Wertes</typeparam>
        /// <param name="tag">das zu prüfende Tag</param>
        /// <param name="value">der im Element enthaltene Objektwert, wird im Reader nicht benutzt</param>
        /// <returns>true wenn LookAhead.type=Symbol.Type.BeginElement und LookAhead.name = tag</returns>
        public override bool TestElement<TYPE>( string tag, ObjectPointer.Ref<TYPE> value )
        {
            if( lexer.LookAhead.type == Symbol.Type.BeginElement
                && TestLookAhead( tag ) )
            {
                return true;
            }
            return false;
        }

        private void EndElement( string tag )
        {
            switch( lexer.LookAhead.type )
            {
                // The end tag is missing, and nothing is consumed here. The next object or element
                // is left for the caller to read.
                case Symbol.Type.BeginObjekt:
                case Symbol.Type.EndObjekt:
                case Symbol.Type.BeginElement:
                    Error( ErrorType.Warning, "Fehlendes [end]!" );
                    break;
                case Symbol.Type.EndElement:
                    // Junk after [end] draws a warning, but the end tag is still consumed.
                    if( !String.IsNullOrEmpty( lexer.LookAhead.trailing ) )
                    {
                        Error( ErrorType.Warning, "Ignoriere ungültige Zeichen am Zeilenende!" );
                    }
                    lexer.Match( Symbol.Type.EndElement );
                    break;
                default:
                    Error( ErrorType.Warning, "Element {0}: [end] erwartet!", tag );
                    break;
            }
        }

        /// <summary>
        /// Gibt true für TestObjekt zurück, wenn das `LookAhead.type=Symbol.Type.BeginObjekt` und `LookAhead.name = tag`
        /// </summary>
        /// <typeparam name="TYPE">der Typ des Wertes</typeparam>
        /// <param name="tag">das zu prüfende Tag</param>
        /// <param name="value">der im Objekt enthaltene Objektwert, wird im Reader nicht benutzt</param>
        /// <returns>true wenn LookAhead.type=Symbol.Type.BeginObjekt und LookAhead.name = tag</returns>
        public override bool TestObjekt<TYPE>( string tag, ObjectPointer.Ref<TYPE> value )
        {
            if( lexer.LookAhead.type == Symbol.Type.BeginObjekt
                && TestLookAhead( tag ) )
            {
                return true;
            }
            return false;
        }

        private void EndObjekt( string tag )
        {
            switch( lexer.LookAhead.type )
            {
                case Symbol.Type.BeginObjekt:
                    Error( ErrorType.Warning, "Fehlendes #end[{0}]!", tag );
                    break;
                case Symbol.Type.EndObjekt:
                    // An #end with another tag is not consumed. An outer object with that name can
                    // still close with it.
                    if( String.Compare( tag, lexer.LookAhead.name, StringComparison.OrdinalIgnoreCase ) != 0 )
                    {
                        Error( ErrorType.Warning, "#end[{0}] fehlt!", tag );
                        break;
                    }
                    lexer.Match( Symbol.Type.EndObjekt );
                    break;
                default:
                    Error( ErrorType.Warning, "#end[{0}] erwartet!", tag );
                    break;
            }
        }

        private bool TestElementOderObjekt( string tag )
        {
            // prüft auf #b und #e[tag]
            if( lexer.LookAhead.type == Symbol.Type.BeginObjekt
             || lexer.LookAhead.type == Symbol.Type.BeginElement )
            {
                if( TestLookAhead( tag ) )
                {
                    return true;
                }
            }
            return false;
        }

        private void SkipElement( bool warn )
        {
            string eln = lexer.LookAhead.name;
            if( warn )
            {
                Error( ErrorType.Warning, "Element {0} überlesen!", eln );
            }
            // The && chain stops at the first failed match. A mismatched token therefore stays in
            // place and does not get skipped.
            if( lexer.Match( Symbol.Type.BeginElement )
             && lexer.Match( Symbol.Type.Daten )
             && lexer.Match( Symbol.Type.EndElement ) )
            {
                return;
            }
            Error( ErrorType.Error, "Fehler beim Überlesen des Elements {0}!", eln );
        }

        private void SkipObjekt( bool warn )
        {
            // Objects are skipped recursively. The name comes from the token after #begin, not
            // from the object's own tag.
            if( lexer.Match( Symbol.Type.BeginObjekt ) )
            {
                string obn = lexer.LookAhead.name;
                if( warn )
                {
                    Error( ErrorType.Warning, "Objekt {0} überlesen!", obn );
                }
                // Skips every child element or object up to the end marker.
                while( lexer.LookAhead.type == Symbol.Type.BeginObjekt
                    || lexer.LookAhead.type == Symbol.Type.BeginElement )
                {
                    Skip( false );
                }
                if( lexer.Match( Symbol.Type.EndObjekt ) )
                {
                    return;
                }
                Error( ErrorType.Error, "Fehler beim Überlesen des Objekts {0}!", obn );
            }
        }

        private void Skip( bool warn )
        {
            switch( lexer.LookAhead.type )
            {
                case Symbol.Type.BeginObjekt:
                    SkipObjekt( warn );
                    return;
                case Symbol.Type.BeginElement:
                    SkipElement( warn );
                    return;
                default:
                    // The unexpected token is consumed so the caller's loop moves on.
                    Error( ErrorType.Error, "Ungültige Zeichenfolge!" );
                    lexer.Match( lexer.LookAhead.type );
                    return;
            }
        }
        /// <summary>
        /// Holt die Daten des Objekts durch iterieren des lexers, bis Dateiende oder Objektende erreicht ist.
        /// Nicht zugeordnete Elemente und Objekte werden mit Warnung überlesen.
        /// </summary>
        /// <param name="obs">Die zu holenden GBase Objekte, darf null sein</param>
        public override void DoInhalt( params GBase[] obs )
        {
            bool ende = false;
            while( !ende )
            {
                // Reads until end of file or an #end. The #end is left for ReadEndObjekt of the
                // enclosing object to check and consume.
                switch( lexer.LookAhead.type )
                {
                    case Symbol.Type.EOF:
                    case Symbol.Type.EndObjekt:
                        ende = true;
                        break;
                    default:
                        {
                            bool faund = false;
                            if( obs != null )
                            {
                                foreach( GBase ob in obs )
                                {
                                    // Each member gets the chance to consume the lookahead, and
                                    // the first that does wins. Tokens nobody accepts are skipped
                                    // with a warning, so unknown tags never stop the read.
                                    if( ob.Do( this, true ) )
                                    {
                                        faund = true;
                                        break;
                                    }
                                }
                            }
                            if( !faund )
                            {
                                Skip( true );
                            }
                            break;
                        }
                }
            }
            // Runs after the loop, so missing required members are reported once per object, not
            // once per token.
            TestInhalt( obs );
        }
        private void TestInhalt( GBase[] obs )
        {
            if( obs != null )
            {
                foreach( GBase ob in obs )
                {
                    ob.ReportError( this, true );
                }
            }
        }

        /// <summary>
        /// Pushes the tag onto the element stack. GetContext, which is used in error messages, then
        /// names the element being read.
        /// </summary>
        private void ReadStartElement( string tag )
        {
            stackElement.Push( tag );
            lexer.Match( Symbol.Type.BeginElement );
            anzElement++;
        }

        private void ReadEndElement( string tag )
        {
            EndElement( tag );
            stackElement.Pop();
        }

        /// <summary>
        /// Prüft auf das Element tag wenn es noch nicht gelesen wurde. Führt ggf den action Callback aus, wenn
        /// der LookAhead das Element ist. Gibt true zurück wenn das Element gematched wurde.
        /// </summary>
        /// <typeparam name="TYPE">Datentyp des Elements</typeparam>
        /// <param name="ge">Elementinfo für das zu matchende Element</param>
        /// <param name="required">Gibt an ob das Element Pflicht ist, wird im Reader nicht benutzt</param>
        /// <returns>true wenn das Element gelesen wurde</returns>
        public override bool DoElement<TYPE>( GElement<TYPE> ge, bool required )
        {
            if( TestLookAhead( ge.tag ) )
            {
                // A duplicate is reported but not consumed, and false is returned. DoInhalt then
                // skips it with a second warning.
                if( ge.done )
                {
                    Error( ErrorType.Warning, "{0} mehrfach!", ge.tag );
                }
                else
                {
                    ReadStartElement( ge.tag );
                    ge.action( ge.value );
                    ReadEndElement( ge.tag );
                    ge.done = true;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Verarbeitet eine Elementliste (wiederholte Tags, Abbruch bei Tag ungleich LookAhead.name)
        /// </summary>
        /// <typeparam name="TYPE">Der Datentyp für die Liste</typeparam>
        /// <param name="gel">Die Elementliste</param>
        /// <param name="required">Ob die Liste Pflicht ist, wird im Reader nicht benutzt</param>
        /// <returns>true, wenn Listeneinträge gefunden wurden. Die gelesenen Einträge werden in der Liste abgelegt</returns>
        public override bool DoElementListe<TYPE>( GElementListe<TYPE> gel, bool required )
        {
            if( TestLookAhead( gel.tag ) )
            {
                // listItem is reset only once, before the loop. Each action overwrites it through
                // the reference before it is added.
                TYPE listItem = default( TYPE )!;
                do
                {
                    ReadStartElement( gel.tag );
                    gel.action( ObjectPointer.Ref.Of( () => listItem ) );
                    ReadEndElement( gel.tag );
                    // The list is created lazily. It stays null when the tag never appears, so no
                    // empty list is ever made.
                    if( gel.liste.Value == null )
                    {
                        gel.liste.Value = new List<TYPE>();
                    }
                    gel.liste.Value.Add( listItem );
                }
                while( TestLookAhead( gel.tag ) );
                gel.done = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Wird benutzt um den Tag im Lexer zu setzen und den Objektstack zu erweitern
        /// </summary>
        /// <param name="tag">Informieren des Lexers bzgl des erwarteten Tags</param>
        private void ReadStartObjekt( string tag )
        {
            stackObjekt.Push( tag );
            lexer.Match( Symbol.Type.BeginObjekt );
            anzObjekt++;
        }

        /// <summary>
        /// Reduziert den Obj Stack um den tag
        /// </summary>
        /// <param name="tag">überprüft auf fehlendes EndObjekt</param>
        private void ReadEndObjekt( string tag )
        {
            EndObjekt( tag );
            stackObjekt.Pop();
        }

        /// <summary>
        /// Prüft einen Tag LookAhead entsprechend. Obj ist ein Objekt welches nur einmal vorkommen darf!
        /// </summary>
        /// <typeparam name="TYPE">Der Datentyp des GObjekts</typeparam>
        /// <param name="go">Das gekapselte Objekt GObjekt</param>
        /// <param name="required">Gibt an ob das Objekt Pflicht ist, wird im Reader nicht benutzt</param>
        /// <returns>true wenn das tag gefunden wurde, danach ist damit gearbeitet worden (action) und tag done=true falls später wiederholte Tags auftauchen</returns>
        public override bool DoObjekt<TYPE>( GObjekt<TYPE> go, bool required )
        {
            if( TestLookAhead( go.tag ) )
            {
                if( go.done )
                {
                    Error( ErrorType.Warning, "{0} mehrfach!", go.tag );
                }
                else
                {
                    ReadStartObjekt( go.tag );
                    go.action( go.value );
                    ReadEndObjekt( go.tag );
                    go.done = true;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Prüft eine Objektliste entsprechend und liest die Objekte, solange das Tag wiederholt wird.
        /// </summary>
        /// <typeparam name="TYPE">Objektlistentyp</typeparam>
        /// <param name="gol">die Objektliste</param>
        /// <param name="required">Gibt an ob die Liste Pflicht ist, wird im Reader nicht benutzt</param>
        /// <returns>true wenn ein oder mehrere Listenobjekte gefunden wurden. Die Objekte werden in liste.Value abgelegt</returns>
        public override bool DoObjektListe<TYPE>( GObjektListe<TYPE> gol, bool required )
        {
            if( TestLookAhead( gol.tag ) )
            {
                TYPE listitem = default( TYPE )!;
                do
                {
                    ReadStartObjekt( gol.tag );
                    gol.action( ObjectPointer.Ref.Of( () => listitem ) );
                    ReadEndObjekt( gol.tag );
                    if( gol.liste.Value == null )
                    {
                        gol.liste.Value = new List<TYPE>();
                    }
                    gol.liste.Value.Add( listitem );
                }
                while( TestLookAhead( gol.tag ) );
                gol.done = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Durchläuft alle Auswahlmöglichkeiten, bis eine gelesen werden konnte
        /// </summary>
        /// <param name="gc">Ein GChoice Objekt</param>
        /// <param name="required">gibt an ob das Element gebraucht wird, wird im Reader nicht benutzt</param>
        /// <returns>gibt true zurück wenn das Element gelesen werden konnte (mit done=true)</returns>
        public override bool DoChoice( GChoice gc, bool required )
        {
            if( !gc.done )
            {
                foreach( GBase elem in gc.choices )
                {
                    if( elem.Do( this, false ) )
                    {
                        gc.done = true;
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Verarbeitet ein bedingtes Element: zuerst die Bedingung, danach die davon abhängigen Elemente.
        /// </summary>
        /// <param name="gb">Das GBedingt Objekt</param>
        /// <param name="required">wird im Reader nicht benutzt</param>
        /// <returns>true wenn die Bedingung oder ein abhängiges Element gelesen wurde</returns>
        public override bool DoBedingt( GBedingt gb, bool required )
        {
            bool faund = false;
            // The dependents are tried only after the condition has been read. Before that the
            // condition is the only thing that can be read.
            if( !gb.bedingung.done )
            {
                if( gb.bedingung.Do( this, false ) )
                {
                    faund = true;
                }
            }
            else
            {
                // Unlike DoChoice, every dependent is tried instead of stopping at the first
                // match.
                foreach( GBase elem in gb.abhaengig )
                {
                    if( elem.Do( this, false ) )
                    {
                        faund = true;
                    }
                }
            }
            return faund;
        }

        /// <summary>
        /// Liest eine Liste aus Einträgen verschiedener Typen, solange ein Tag aus den Auswahlmöglichkeiten gefunden wird.
        /// Setzt die Liste dann in gcl.liste und done = true.
        /// </summary>
        /// <typeparam name="TYPE">Datentyp der Elemente in der Liste</typeparam>
        /// <param name="gcl">Das Choice Liste Objekt</param>
        /// <param name="required">wird im Reader nicht benutzt</param>
        /// <returns>true wenn Einträge für die Liste gefunden wurden</returns>
        public override bool DoChoiceList<TYPE>( GChoiceList<TYPE> gcl, bool required )
        {
            bool matched = false;
            foreach( ListOptionInfo loi in gcl.choices )
            {
                if( TestLookAhead( loi.tag ) )
                {
                    matched = true;
                    break;
                }
            }
            if( matched )
            {
                gcl.done = true;
                bool test;
                do
                {
                    test = false;
                    foreach( ListOptionInfo loi in gcl.choices )
                    {
                        // Object and element tags are both accepted. The loop starts over with the
                        // first choice after each item and ends when the lookahead matches none.
                        if( TestElementOderObjekt( loi.tag ) )
                        {
                            object item = loi.CreateItem();
                            item = loi.Exec( this, item );
                            if( gcl.liste.Value == null )
                            {
                                gcl.liste.Value = new List<TYPE>();
                            }
                            gcl.liste.Value.Add( (TYPE) item );
                            test = true;
                            break;
                        }
                    }
                }
                while( test );
                return true;
            }

            return false;
        }

        /// <summary>
        /// Prüft alle abhängigen GBase Objekte in einem GSubObjekt und führt das erste passende aus.
        /// Kann zB eine Liste von Elementen innerhalb eines Objekts liefern.
        /// </summary>
        /// <typeparam name="TYPE">Der Subobjekt Typ</typeparam>
        /// <param name="gso">Das GSubObjekt für Objekte welche an ein Elternobjekt gebunden sind.</param>
        /// <param name="required">wird im Reader nicht benutzt</param>
        /// <returns>gibt true zurück wenn ein GBase Objekt im GSubObjekt gelesen wurde.</returns>
        public override bool DoSubObjekt<TYPE>( GSubObjekt<TYPE> gso, bool required )
        {
            // The lookup depends on how the tags collection compares names. Everywhere else in
            // this reader names are compared ignoring case.
            if( gso.tags.Contains( lexer.LookAhead.name ) )
            {
                // The target is created on first use, so sub-objects found later fill the same
                // instance.
                if( gso.value.Value == null )
                {
                    gso.value.Value = new TYPE();
                }
                foreach( GBase elem in gso.elems )
                {
                    if( elem.Do( this, false ) )
                    {
                        gso.done = true;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Liest eine Liste an bedingten Einträgen, solange ein Tag der Liste im LookAhead steht.
        /// DoBedingtListe ist eine Liste von bedingten Elementen welche vom Aufrufer abhängen im Gegensatz zu Choicelists welche isoliert für sich stehen.
        /// </summary>
        /// <typeparam name="TYPE">Der Datentyp der Listenelemente im GBedingtListe Objekt.</typeparam>
        /// <param name="gbl">Die GBedingtListe</param>
        /// <param name="required">wird im Reader nicht benutzt</param>
        /// <returns>true wenn bedingte Listenelemente gefunden wurden</returns>
        public override bool DoBedingtListe<TYPE>( GBedingtListe<TYPE> gbl, bool required )
        {
            bool matched = false;
            if( gbl.tags.Contains( lexer.LookAhead.name ) )
            {
                do
                {
                    matched = true;
                    TYPE item = new TYPE();
                    gbl.value.Value = item;
                    // Each entry starts with its condition marked unread, so the condition is read
                    // again for every repeated entry.
                    gbl.bedingung.done = false;
                    gbl.bedingung.Do( this, true );
                    // A tag from tags starts the next entry and ends this one. The loop also stops
                    // when none of the dependent elements takes the lookahead.
                    while( !gbl.tags.Contains( lexer.LookAhead.name ) )
                    {
                        bool subMatched = false;
                        foreach( GBase elem in gbl.elems )
                        {
                            // every element required to exist. this is needed to ensure the reference in value is already read
                            elem.done = false;
                            if( elem.Do( this, true ) )
                            {
                                subMatched = true;
                            }
                        }
                        if( !subMatched )
                        {
                            break;
                        }
                    }
                    // Missing parts are reported per entry before the entry is added. The entry is
                    // still added even when parts are missing.
                    gbl.bedingung.ReportError( this, true );
                    foreach( GBase elem in gbl.elems )
                    {
                        elem.ReportError( this, true );
                    }
                    if( gbl.liste.Value == null )
                    {
                        gbl.liste.Value = new List<TYPE>();
                    }
                    gbl.liste.Value.Add( item );
                }
                while( gbl.tags.Contains( lexer.LookAhead.name ) );
            }
            return matched;
        }


        /// <summary>
        /// Erstellt ein Objekt des angegebenen Types und setzt die Referenz
        /// </summary>
        /// <typeparam name="TYPE">Der Datentyp des Objekts</typeparam>
        /// <param name="v">Die Referenz, welche auf das neue Objekt gesetzt werden soll</param>
        /// <returns>Gibt das neue Objekt zurück.</returns>
        public override TYPE Create<TYPE>( ObjectPointer.Ref<TYPE> v )
        {
            v.Value = new TYPE();
            return v.Value;
        }

        /// <summary>
        /// Gibt den Wert der Objektreferenz zurück
        /// </summary>
        /// <typeparam name="TYPE">Der Datentyp des Objekts</typeparam>
        /// <param name="v">Die Objektreferenz</param>
        /// <returns>Der Wert der Objektreferenz</returns>
        public override TYPE CreateSimple<TYPE>( ObjectPointer.Ref<TYPE> v )
        {
            return v.Value;
        }

        /// <summary>
        /// Führt die Callback Funktionen act und danach test aus
        /// </summary>
        /// <typeparam name="TYPE">Datentyp der Objektreferenz</typeparam>
        /// <param name="value">Objektreferenz zum Lesen und Prüfen</param>
        /// <param name="act">Callback Action zum Lesen des Objekts</param>
        /// <param name="test">Callback Action Objekttest</param>
        public override void TestedType<TYPE>( ObjectPointer.Ref<TYPE> value, refFunc<TYPE> act, testFunc<TYPE> test )
        {
            act( value );
            test( value );
        }

        /// <summary>
        /// Testet auf die im Lexer enthaltenen Daten, und gibt diese als String zurück.
        /// </summary>
        /// <returns>den String aus dem Lexer</returns>
        private string GetLexerString()
        {
            if( lexer.LookAhead.type != Symbol.Type.Daten )
            {
                Error( ErrorType.Error, "Daten erwartet!" );
            }
            string str = lexer.LookAhead.name;
            lexer.Match( Symbol.Type.Daten );
            return str;
        }
        /// <summary>
        /// Testet auf String, Wert der Objektreferenz wird auf diesen gesetzt, maximale Länge 
        /// </summary>
        /// <param name="s">Referenz eines Strings, zu welchem der Inhalt im Lexer gesetzt wird</param>
        /// <param name="maxlen">die maximale Länge, wird HIER noch geprüft</param>
        public override void StringType( ObjectPointer.Ref<string> s, int maxlen )
        {
            s.Value = GetLexerString();
            if( (maxlen > 0) && (s.Value.Length > maxlen) )
            {
                Error( ErrorType.Error, "String \"{0}\" darf nur {1} Zeichen haben!", s.Value, maxlen );
            }
        }

        /// <summary>
        /// Liest einen Text, dessen eingerückte Folgezeilen verkettet werden
        /// </summary>
        /// <param name="s">Die Referenz die auf den String gesetzt wird</param>
        public override void TextType( ObjectPointer.Ref<string> s )
        {
            lexer.SetInText( true );
            s.Value = GetLexerString();
            lexer.SetInText( false );
        }

        /// <summary>
        /// Testet auf den Integer i und setzt den Wert auf die Objektreferenz
        /// </summary>
        /// <param name="i">Objektreferenz zum setzen eines Integerwertes</param>
        public override void IntegerType( [NotNull] ObjectPointer.Ref<int?> i )
        {
            string str = GetLexerString();
            if( int.TryParse( str, out int j ) )
            {
                i.Value = j;
            }
            else
            {
                Error( ErrorType.Error, "Integer erwartet {0}", str );
            }
        }

        /// <summary>
        /// Testet auf die positive Zahl i und setzt den Wert auf die Objektreferenz
        /// </summary>
        /// <param name="i">Objektreferenz zum setzen eines Integerwertes</param>
        public override void PositiveIntegerType( [NotNull] ObjectPointer.Ref<uint?> i )
        {
            string str = GetLexerString();
            // Zero counts as an error for a positive integer. Signs and parse failures are
            // rejected by uint.TryParse.
            bool err = ( !uint.TryParse( str, out uint j ) || j <= 0 );
            if( !err )
            {
                i.Value = j;
            }
            if( err )
            {
                Error( ErrorType.Error, "PositiveInteger erwartet {0}", str );
            }
        }

        /// <summary>
        /// Testet auf die nicht negative Zahl i und setzt den Wert auf die Objektreferenz.
        /// </summary>
        /// <param name="i">Integerreferenz zum setzen des Integervalues</param>
        public override void NonNegativeIntegerType( [NotNull] ObjectPointer.Ref<uint?> i )
        {
            string str = GetLexerString();
            if( uint.TryParse( str, out uint j ) )
            {
                i.Value = j;
            }
            else
            {
                Error( ErrorType.Error, "NonNegativeInteger erwartet {0}", str );
            }
        }
        /// <summary>
        /// Liest die Dezimalzahl d und setzt die Objektreferenz auf diesen Wert.
        /// Wenn nicht möglich, wird eine Fehlermeldung ausgegeben.
        /// </summary>
        /// <param name="d">Referenz zum setzen auf den gelesenen Dezimalwert</param>
        /// <param name="stellen">Anzahl der Stellen, wird nicht geprüft</param>
        /// <param name="nachkomma">Anzahl der Nachkommastellen, wird nicht geprüft</param>
        public override void DecimalType( [NotNull] ObjectPointer.Ref<decimal?> d, int stellen, int nachkomma )
        {
            string str = GetLexerString();
            // Both ',' and '.' are turned into the current culture's decimal separator. "1.234,5"
            // therefore becomes two separators and fails to parse, and only one separator is
            // supported.
            string dsep = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            str = str.Replace( ",", dsep );
            str = str.Replace( ".", dsep );
            if( decimal.TryParse( str, out decimal dd ) )
            {
                d.Value = dd;
            }
            else
            {
                Error( ErrorType.Error, "Decimal erwartet {0}", str );
            }
        }
        /// <summary>
        /// Liest den Monat aus dem Lexer und setzt ihn in der YearMonth Objektreferenz.
        /// </summary>
        /// <param name="dt">Datumsreferenz als YearMonth Objekt</param>
        public override void MonatType( ObjectPointer.Ref<YearMonth> dt )
        {
            string str = GetLexerString();
            // A month or year parsed alone keeps the other part of the existing DateTime. With the
            // default value that is year 1 or January. The day is always set to 1.
            if( Utils.Util.StringToInt( str, out int m, 1, 12 ) )
            {
                dt.Value.dt = new DateTime( dt.Value.dt.Year, m, 1 );
            }
            else
            {
                Error( ErrorType.Error, "Monat erwartet {0}", str );
            }
        }
        /// <summary>
        /// Liest das Jahr aus dem Lexer und setzt es in der YearMonth Objektreferenz
        /// </summary>
        /// <param name="dt">Datumsreferenz</param>
        public override void JahrType( ObjectPointer.Ref<YearMonth> dt )
        {
            string str = GetLexerString();
            if( Utils.Util.StringToInt( str, out int j, 1, 9999 ) )
            {
                dt.Value.dt = new DateTime( j, dt.Value.dt.Month, 1 );
            }
            else
            {
                Error( ErrorType.Error, "Jahr erwartet {0}", str );
            }
        }
        /// <summary>
        /// Testet das Datum und versucht auf den Datumsstring im Lexer zu setzen (TAG.MONAT.JAHR)
        /// </summary>
        /// <param name="d">Datumsreferenz</param>
        public override void DateType( ObjectPointer.Ref<Date> d )
        {
            string str = GetLexerString();
            string[] tok = str.Split( '.' );
            if( (tok.Length == 3)
             && Utils.Util.StringToInt( tok[0], out int t1, 1, 31 )
             && Utils.Util.StringToInt( tok[1], out int t2, 1, 12 )
             && Utils.Util.StringToInt( tok[2], out int t3, 1, 9999 )
             && t1 <= DateTime.DaysInMonth( t3, t2 ) )
            {
                // The day is also checked against the length of the month.
                d.Value.dt = new DateTime( t3, t2, t1 );
            }
            else
            {
                Error( ErrorType.Error, "Datum ungültig {0}", str );
            }
        }

        /// <summary>
        /// Testet die Zeit und setzt den Stundenwert in der Zeit Objektreferenz von tok[0] und den Minutenwert auf tok[1]
        /// </summary>
        /// <param name="t">Zeitreferenz</param>
        public override void TimeType( ObjectPointer.Ref<Time> t )
        {
            string str = GetLexerString();
            string[] tok = str.Split( ':' );
            // Hours range from 0 to 23 and minutes from 0 to 59.
            if( (tok.Length == 2)
             && Utils.Util.StringToInt( tok[0], out int h, 0, 23 )
             && Utils.Util.StringToInt( tok[1], out int m, 0, 59 ) )
            {
                t.Value.dt = new DateTime( t.Value.dt.Year, t.Value.dt.Month, t.Value.dt.Day, h, m, 0 );
            }
            else
            {
                Error( ErrorType.Error, "Uhrzeit ungültig {0}", str );
            }
        }

        /// <summary>
        /// Stellt ein GAEB 2000 Element zur Verfügung
        /// </summary>
        public class Symbol
        {
            /// <summary>
            /// Symboltyp im gesamten Kontext (EOF,BeginObjekt,EndObjekt,BeginElement,EndElement,Daten)
            /// </summary>
            public Type type;

            /// <summary>
            /// Der Symbolname aus GAEB 2000, z.B. da (BeginObjekt) oder "DP" (BeginElement)
            /// </summary>
            public string name;

            /// <summary>
            /// String bis Ende der Zeile
            /// </summary>
            public string? trailing;

            /// <summary>
            /// Zeile innerhalb der Datei, in der das Symbol beginnt
            /// </summary>
            public int zeile;

            /// <summary>
            /// Anfangsspalte des Symbols
            /// </summary>
            public int spalte;

            /// <summary>
            /// Symbolkonstruktor
            /// </summary>
            /// <param name="tp">Symboltyp im gesamten Kontext</param>
            /// <param name="nm">Symbol Token Name</param>
            /// <param name="tr">Symbol Trailingstring</param>
            /// <param name="zl">Zeilenzähler im File</param>
            /// <param name="sp">Spaltenzähler in Zeile</param>
            public Symbol( Type tp, string nm, string? tr, int zl, int sp )
            {
                type = tp;
                // A null name becomes "" so that name comparisons never see null.
                name = ( nm == null ) ? "" : nm;
                trailing = (string.IsNullOrWhiteSpace( tr )) ? null : tr;
                zeile = zl;
                spalte = sp;
            }

            /// <summary>
            /// Enum für den GAEB Symboltyp im gesamten Kontext
            /// </summary>
            public enum Type
            {
                /// <summary>
                /// Ende der Datei
                /// </summary>
                EOF,
                /// <summary>
                /// Beginn eines GAEB Objekts (z.B. #b...[...])
                /// </summary>
                BeginObjekt,
                /// <summary>
                /// Ende eines GAEB Objekts (z.B. #e...[...])
                /// </summary>
                EndObjekt,
                /// <summary>
                /// Beginn eines GAEB Elements (z.B. [...])
                /// </summary>
                BeginElement,
                /// <summary>
                /// Ende eines GAEB Elements (z.B. [end])
                /// </summary>
                EndElement,
                /// <summary>
                /// Daten eines GAEB Elements/Obj
                /// </summary>
                Daten
            }
        }
        /// <summary>
        /// Lexer für den Reader 2000, welcher bei der Erstellung an einen geöffneten Stream und an den eigenen Reader gebunden wird.
        /// </summary>
        public class Lexer : IDisposable
        {
            private enum LexerState
            {
                /// <summary>
                /// Normalzustand
                /// </summary>
                Normal,
                /// <summary>
                /// einfache Daten eines Elements, ohne Behandlung der Einrückung von Folgezeilen
                /// </summary>
                Daten,
                /// <summary>
                /// behandelt wenn Daten im Struktureintrag, mit speziellen Zeichenbehandlungen
                /// </summary>
                Struktur,
                /// <summary>
                /// eingerückte Folgezeilen werden verkettet.
                /// </summary>
                Text
            }

            private StreamReader file;
            private Reader parent;
            private Symbol? lookahead;
            private Stack<int> buffer;
            private LexerState lstate;
            private int zeile;
            private int spalte;
            int startelementspalte;

            /// <summary>
            /// Erstellt den Lexer und bindet diesen an den Reader, und hängt einen Stream am Lexer an.
            /// </summary>
            /// <param name="rw">Der ReaderWriter an welchen dieser Lexer gebunden wird, wird in LexerError benutzt</param>
            /// <param name="f">Der geöffnete Stream welcher an den Lexer gebunden wird</param>
            public Lexer( Reader rw, StreamReader f )
            {
                file = f;
                parent = rw;
                buffer = new Stack<int>();
                zeile = 1;
            }

            /// <summary>
            /// Dispose des ReaderWriter Lexers
            /// </summary>
            public void Dispose() { Dispose( true ); GC.SuppressFinalize( this ); }
            /// <summary>
            /// Gibt Ressourcen des Lexers frei, der Lexer hält keine eigenen.
            /// </summary>
            /// <param name="disposing">true wenn von Dispose aufgerufen</param>
            protected virtual void Dispose( bool disposing )
            {
            }

            #region Lexer
            /// <summary>
            /// Character 13 is shown as EOL and other control codes as hexadecimal. The report goes
            /// straight to the ErrorHandler as an Error, not through Reader.Error, which downgrades
            /// errors to warnings.
            /// </summary>
            private void LexerError( int ch )
            {
                string str;
                if( ch == -1 )
                {
                    str = "EOF";
                }
                else if( ch == 13 )
                {
                    str = "EOL";
                }
                else if( ch < 32 )
                {
                    str = "0x" + ch.ToString( "X" );
                }
                else
                {
                    str = $"'{(char)ch}'";
                }
                parent.ErrorHandler.OnError( "", ErrorType.Error, "{0} unerwartet in Zeile {1}({2})!", str, zeile, spalte );
            }

            /// <summary>
            /// Das aktuelle Symbol, wird bei Bedarf vom Lexer geholt
            /// </summary>
            public Symbol LookAhead
            {
                // Lazy: the next token is read only on first access. Match() clears it, so every
                // access before a Match returns the same symbol.
                get
                {
                    if( lookahead == null )
                        GetNextToken();
                    return lookahead!;
                }
            }

            /// <summary>
            /// Prüft ob LookAhead type und Typ gleich sind und setzt LookAhead auf null wenn es passt und gibt true zurück
            /// </summary>
            /// <param name="type">Zu testender Symboltyp</param>
            /// <returns>true wenn das Symbol den Typ hat und verbraucht wurde</returns>
            public bool Match( Symbol.Type type )
            {
                // Consumes the symbol only when its type matches. On a mismatch the lookahead
                // stays in place, so the caller may test other types or report an error.
                if( lookahead == null )
                    GetNextToken();

                if( lookahead!.type != type )
                {
                    return false;
                }

                lookahead = null;
                return true;
            }
            /// <summary>
            /// Setzt internen Lexer Token auf das entsprechende Symbol.
            /// Inhalte von nm und tr können null sein.
            /// </summary>
            /// <param name="tp">Das Symbol</param>
            /// <param name="zl">Zeile im GAEB File an welcher das Symbol gefunden wurde</param>
            /// <param name="sp">Spalte an welcher das Symbol gefunden wurde</param>
            /// <param name="nm">Symbolname am GAEB: z.B. da bei Symbol.Type.BeginObjekt</param>
            /// <param name="tr">Symbol Trailingstring bis Zeilenende (für unveränderte Datenrückgabe)</param>
            private void SetLookAhead( Symbol.Type tp, int zl, int sp, string? nm = null, string? tr = null )
            {
                lookahead = new Symbol( tp, nm!, tr, zl, sp );
            }

            /// <summary>
            /// Characters that were pushed back take priority over the stream. They come back in
            /// reverse order of pushing (a stack), which TestAufEnd relies on when it pushes
            /// "[end]" in reverse.
            /// </summary>
            private int GetChar()
            {
                int ch;
                if( buffer.Count > 0 )
                {
                    ch = buffer.Pop();
                }
                else
                {
                    ch = file.Read();
                }
                spalte++;
                return ch;
            }

            /// <summary>
            /// Pushing back -1 is allowed. The next GetChar then reports end of file again, so each
            /// reader of the data sees it.
            /// </summary>
            private void UngetChar( int ch )
            {
                spalte--;
                buffer.Push( ch );
            }

            private void MatchChar( int chm )
            {
                int ch = GetChar();
                if( ch != chm )
                {
                    LexerError( ch );
                }
            }

            /// <summary>
            /// Lexer states other than Normal are set by Element() or by the Reader (SetInStruktur,
            /// SetInText). In those states the next token is always a Daten symbol, no matter what
            /// the input looks like, until ParseDaten meets '#', '[' or end of file.
            /// </summary>
            private void GetNextToken()
            {
                bool done = false;
                switch( lstate )
                {
                    case LexerState.Daten:
                    case LexerState.Struktur:
                    case LexerState.Text:
                        ParseDaten();
                        break;
                    default:
                        while( !done )
                        {
                            int ch = GetChar();
                            // On end of file the switch below still runs with ch == -1. The -1
                            // case there sets the EOF symbol, so LookAhead is never left null.
                            if( ch == -1 )
                            {
                                done = true;
                            }
                            switch( ch )
                            {
                                case ' ':
                                case '\t':
                                    SkipWhitespace();
                                    break;
                                // Lines must end in CR LF. A bare '\n' outside data reaches the
                                // default branch and is reported as an unexpected character.
                                case '\r':
                                    Zeilentrenner();
                                    break;
                                case '#':
                                    // A comment ("##") returns false so the loop keeps scanning.
                                    // An unknown character after '#' is reported and also
                                    // returns false.
                                    done = KommentarOderObjekt();
                                    break;
                                case (int)'[':
                                    done = Element();
                                    break;
                                case -1:
                                    SetLookAhead( Symbol.Type.EOF, zeile, spalte, null, null );
                                    done = true;
                                    break;
                                default:
                                    Unexpected( ch );
                                    break;
                            }
                        }
                        break;
                }
            }

            /// <summary>
            /// Only spaces are skipped in this loop. A tab that follows is pushed back and handled
            /// by the main switch again. The first character that is not a space is pushed back as
            /// well.
            /// </summary>
            private void SkipWhitespace()
            {
                int lastchar;
                int ch;
                do
                {
                    ch = GetChar();
                    lastchar = ch;
                }
                while( ch == ' ' );
                UngetChar( lastchar );
            }

            /// <summary>
            /// Called after '\r' has been consumed. It expects '\n' next, and if another character
            /// is there it is consumed and reported as an unexpected '\r'. Column numbering starts
            /// again at 0 for the new line.
            /// </summary>
            private void Zeilentrenner()
            {
                if( GetChar() != '\n' )
                {
                    Unexpected( '\r' );
                }
                zeile++;
                spalte = 0;
            }

            private void Unexpected( int ch )
            {
                LexerError( ch );
            }

            private bool KommentarOderObjekt()
            {
                bool ret = true;

                int ch = GetChar();
                if( ch == '#' )
                {                               // ## Kommentar
                    SkipKommentar();
                    ret = false;
                }
                else if( ch == 'b' )
                {                       // #b Begin
                    BeginObjekt();
                }
                else if( ch == 'e' )
                {                          // #e End
                    EndObjekt();
                }
                else
                {
                    Unexpected( ch );
                    UngetChar( ch );
                    ret = false;
                }

                return ret;
            }

            private void SkipKommentar()
            {
                int ch;
                while( (ch = GetChar()) != -1 )
                {
                    if( ch == '\r' )
                    {
                        Zeilentrenner();
                        break;
                    }
                }
            }

            /// <summary>
            /// Compares fixed keyword text one character at a time. Each mismatch is reported but
            /// the rest is still consumed, so lexing continues rather than resynchronising.
            /// </summary>
            private void ParseString( string s )
            {
                for( int j = 0; j < s.Length; j++ )
                {
                    int ch = GetChar();
                    if( ch != s[j] )
                    {
                        Unexpected( ch );
                    }
                }
            }

            /// <summary>
            /// Tag names are limited to ASCII letters, digits and '_'. The stopping character is
            /// pushed back for MatchChar(']'). An empty name is possible, for example from "[]".
            /// </summary>
            private string ParseKeyword()
            {
                string s = "";
                int ch;
                for( ; ; )
                {
                    ch = GetChar();
                    if( (ch >= '0' && ch <= '9')
                        || (ch >= 'A' && ch <= 'Z')
                        || (ch >= 'a' && ch <= 'z')
                        || (ch == '_') )
                    {
                        s += (char)ch;
                    }
                    else
                    {
                        break;
                    }
                }
                UngetChar( ch );
                return s;
            }

            /// <summary>
            /// Reads the rest of the line after a tag, consuming the line break. The result is
            /// trimmed, and a trailing "##..." comment counts as empty. The Symbol constructor
            /// later turns whitespace-only input into null, which EndElement uses to warn about
            /// junk after [end].
            /// </summary>
            private string ParseTrailing()
            {
                string s = "";
                int ch;
                while( (ch = GetChar()) != -1 )
                {
                    if( ch == '\r' )
                    {
                        Zeilentrenner();
                        break;
                    }
                    s += (char)ch;
                }
                if( s != null )
                {
                    s = s.Trim();
                    if( (s.Length >= 2) && (s[0] == '#') && (s[1] == '#') )
                    { // Zeile ist Kommentar
                        s = "";
                    }
                }
                return s;
            }

            /// <summary>
            /// Column is spalte - 1 because '#' has already been read. The 'b' is consumed too, so
            /// "egin[" finishes "#begin[".
            /// </summary>
            private void BeginObjekt()
            {
                int zl = zeile;
                int sp = spalte - 1;
                ParseString( "egin[" );
                string nm = ParseKeyword();
                MatchChar( ']' );
                string tr = ParseTrailing();
                SetLookAhead( Symbol.Type.BeginObjekt, zl, sp, nm, tr );
            }

            private void EndObjekt()
            {
                int zl = zeile;
                int sp = spalte - 1;
                ParseString( "nd[" );
                string nm = ParseKeyword();
                MatchChar( ']' );
                string tr = ParseTrailing();
                SetLookAhead( Symbol.Type.EndObjekt, zl, sp, nm, tr );
            }

            /// <summary>
            /// '[' has already been read. "[end]" closes the element and returns to Normal. Every
            /// other name opens an element and switches to Daten, so the rest of the line and any
            /// following lines become its data. The tag column is remembered for stripping
            /// indentation in Text state.
            /// </summary>
            private bool Element()
            {
                int zl = zeile;
                int sp = spalte - 1;
                string nm = ParseKeyword();
                MatchChar( ']' );
                // An ordinal, case-sensitive comparison. "[END]" is treated as the start of an
                // element named END, not as an end tag.
                if( string.Compare( nm, "end" ) == 0 )
                {
                    // either [end] or [end]### trailing
                    string tr = ParseTrailing();
                    SetLookAhead( Symbol.Type.EndElement, zl, sp, tr: tr );
                    lstate = LexerState.Normal;
                }
                else
                {
                    startelementspalte = sp;
                    SetLookAhead( Symbol.Type.BeginElement, zl, sp, nm );
                    lstate = LexerState.Daten;
                }
                return true;
            }

            /// <summary>
            /// Collects raw data up to the next '#', '[' or end of file. These characters are
            /// pushed back rather than consumed, and the lexer returns to Normal so the next token
            /// is read as a tag or object marker. This is why data can never contain a literal '#'
            /// or '[' except through a character reference.
            /// </summary>
            private void ParseDaten()
            {
                int zl = zeile;
                int sp = spalte;

                StringBuilder daten = new StringBuilder();
                bool rzeile = true;
                bool done = false;
                while( !done )
                {
                    int ch = GetChar();
                    switch( ch )
                    {
                        case -1:
                        case (int)'#':
                        case (int)'[':
                            UngetChar( ch );
                            lstate = LexerState.Normal;
                            done = true;
                            break;
                        case '\r':
                            Zeilentrenner();
                            // In Text state, line breaks are kept as '\n'. Each continuation line
                            // loses up to startelementspalte leading spaces, which strips the
                            // indentation that aligns it under its element tag. In Daten and
                            // Struktur states line breaks are dropped, so multi-line data is
                            // joined without a separator.
                            if( lstate == LexerState.Text )
                            {
                                // rzeile is true only before the first line break. A break that
                                // arrives while nothing has been collected yet adds no '\n', so
                                // long texts do not start with an empty line. A break after text
                                // on the first line is kept.
                                if( rzeile && ( daten.Length == 0 ) )
                                {// Einleitende Leerzeilen von
                                 // Langtexten entfallen
                                }
                                else
                                {
                                    daten.Append( '\n' );
                                }
                                rzeile = false;
                                // Removes at most startelementspalte spaces and stops at the first
                                // non-space. That character is pushed back, so any indentation
                                // beyond the tag's column stays part of the text.
                                for( int h = 0; h < startelementspalte; h++ )
                                {
                                    ch = GetChar();
                                    if( ch != ' ' )
                                    {
                                        UngetChar( ch );
                                        break;
                                    }
                                }
                            }
                            break;
                        case '|':
                            // '|' separates structure fields only in Struktur state. It is
                            // consumed there, and the next field starts on the character after it.
                            // In other states it is ordinary data.
                            if( lstate == LexerState.Struktur )
                            { // Ende Struktur
                                done = true;
                            }
                            else
                            {
                                daten.Append( '|' );
                            }
                            break;
                        case '&':
                            Zeichenverweis( daten );
                            break;
                        default:
                            daten.Append( (char)ch );
                            break;
                    }
                }
                // Only trailing whitespace is trimmed. Leading spaces after the tag stay part of
                // the value, as do inner '\n' characters in texts.
                SetLookAhead( Symbol.Type.Daten, zl, sp, daten.ToString().TrimEnd(), null );
            }

            /// <summary>
            /// Resolves a character reference after '&amp;'. "&amp;#" plus one to three digits plus
            /// ';' becomes that character, e.g. "&amp;#065;" or "&amp;#65;" gives 'A'. A reference
            /// that doesn't parse is copied back literally, and the character that stopped it is
            /// pushed back for the caller.
            /// </summary>
            private void Zeichenverweis( StringBuilder daten )
            {
                int ch;
                if( (ch = GetChar()) == '#' )
                {  // Ziffer '&#' [0-255][0-255][0-255]? ';'
                    int[] zif = new int[3];
                    int j;
                    for( j = 0; j < 3; j++ )
                    {
                        ch = GetChar();
                        if( ch < '0' || ch > '9' )
                        {
                            break;
                        }
                        zif[j] = ch;
                    }
                    // The terminating ';' is read here only when all three digits were taken. With
                    // fewer digits, the non-digit that ended the loop is already in ch and is
                    // tested as the terminator.
                    if( j == 3 )
                    {
                        ch = GetChar();
                    }
                    // Requires at least one digit. "&#;" falls to the else branch and stays
                    // literal text.
                    if( ch == ';' && j > 0 )
                    {
                        int zeich = 0;
                        for( int h = 0; h < j; h++ )
                        {
                            zeich = (zeich * 10) + (zif[h] - '0');
                        }
                        // Codes up to 32 and from 256 up are dropped silently, producing no
                        // character at all. "&#032;" therefore adds nothing, not a space. Three
                        // digits can reach 999, so the upper bound matters here.
                        if( (zeich > 32) && (zeich < 256) )   // !!! Hier wird vom GAEB Standard abgewichen !!!
                        {
                            daten.Append( (char)zeich );
                        }
                    }
                    else
                    {
                        // Restores exactly what was consumed: the '&', the '#' and any digits read
                        // so far. The stopping character goes back into the pushback buffer so
                        // ParseDaten sees it next.
                        daten.Append( '&' );
                        daten.Append( '#' );
                        for( int h = 0; h < j; h++ )
                        {
                            daten.Append( (char)zif[h] );
                        }
                        UngetChar( ch );
                    }
                }
                else
                {
                    // A lone '&' not followed by '#' is kept as a literal ampersand. The following
                    // character is pushed back so it is processed normally, for example a '#' or
                    // '[' that ends the data.
                    daten.Append( '&' );
                    UngetChar( ch );
                }
            }

            /// <summary>
            /// In any state other than Text, a '#' is written into the data. The method always
            /// returns false.
            /// </summary>
            private bool TestAufObjektBefehl( StringBuilder daten )
            {
                if( lstate != LexerState.Text )
                {
                    daten.Append( '#' );
                }
                return false;
            }

            /// <summary>
            /// Checks whether "end]" follows a '['. On success all five characters are pushed back
            /// in reverse order, so the next reads return "[end]" again.
            /// </summary>
            private bool TestAufEnd( StringBuilder daten )
            {
                string s = "end]";
                for( int j = 0; j < s.Length; j++ )
                {
                    int ch = GetChar();
                    if( ch != s[j] )
                    {
                        daten.Append( '[' );
                        if( j > 0 )
                        {
                            // On a mismatch, the prefix copied into the data is j - 1 characters
                            // long, although j characters were consumed.
                            daten.Append( s.Substring( 0, j - 1 ) );
                        }
                        UngetChar( ch );
                        return false;
                    }
                }
                UngetChar( ']' );
                UngetChar( 'd' );
                UngetChar( 'n' );
                UngetChar( 'e' );
                UngetChar( '[' );
                return true;
            }

            /// <summary>
            /// Setzt den Flag state entweder auf Struktur (flag true) oder auf Normal (flag false)
            /// </summary>
            /// <param name="flag">ob in Struktur Zustand wechseln oder nicht</param>
            public void SetInStruktur( bool flag )
            {
                lstate = flag ? LexerState.Struktur : LexerState.Normal;
            }

            /// <summary>
            /// Setzt den Flag state entweder auf Text (flag true) oder auf Normal (flag false)
            /// </summary>
            /// <param name="flag">ob in Text Zustand wechseln oder nicht</param>
            public void SetInText( bool flag )
            {
                lstate = flag ? LexerState.Text : LexerState.Normal;
            }
            #endregion
        }
    }
}
