grammar G3D;

options {
    language = CSharp3;
}

@lexer::namespace { GeometryViz3D.Model }
@parser::namespace { GeometryViz3D.Model }

// A syntax error stops the build of the model with the recognizer's message.
@lexer::members {
    public override void DisplayRecognitionError(string[] tokenNames, RecognitionException e)
    {
        throw new G3DException(GetErrorHeader(e) + " " + GetErrorMessage(e, tokenNames));
    }
}

@parser::members {
    public IModelBuilder ModelBuilder { get; set; }

    public override void DisplayRecognitionError(string[] tokenNames, RecognitionException e)
    {
        throw new G3DException(GetErrorHeader(e) + " " + GetErrorMessage(e, tokenNames));
    }
}

public model
    : (point | line)* EOF
    ;

// point ID = X Y Z "label", the label may be left out
point
    : 'point' id=ID '=' x=NUMBER y=NUMBER z=NUMBER label=STRING?
      {
          string text = $label.text;
          ModelBuilder.AddPoint($id.text, $x.text, $y.text, $z.text,
              text == null ? null : text.Substring(1, text.Length - 2));
      }
    ;

// line ID = P1 P2 Color, the color may be left out
line
    : 'line' id=ID '=' p1=ID p2=ID color=ID?
      { ModelBuilder.AddLine($id.text, $p1.text, $p2.text, $color.text); }
    ;

ID  : ('a'..'z' | 'A'..'Z' | '_') ('a'..'z' | 'A'..'Z' | '0'..'9' | '_')*
    ;

NUMBER
    : ('+' | '-')? DIGIT+ ('.' DIGIT+)? (('e' | 'E') ('+' | '-')? DIGIT+)?
    ;

STRING
    : '"' ~('"' | '\r' | '\n')* '"'
    ;

WS  : (' ' | '\t' | '\r' | '\n')+ { Skip(); }
    ;

fragment DIGIT
    : '0'..'9'
    ;
