/*
 * Holds a piece of text and its font type, both set once at construction and then exposed
 * read-only.
 */
namespace Vallalor.Babel.Printing.Layout {

    public class PrintItem {

	    private string text;
	    private FontType fontType;

	    public PrintItem(string text, FontType fontType){
		    this.text = text;
		    this.fontType = fontType;
	    }

	    /// <summary>
	    /// The font type keeps its type's default value here.
	    /// </summary>
	    public PrintItem(string text) {
		    this.text = text;
	    }

	    public FontType FontType {
		    get {
			    return fontType;
		    }
	    }

	    public string Text {
		    get {
			    return text;
		    }
	    }
    }
}
