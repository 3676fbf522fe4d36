/*
 * Defines a fixed set of five kinds of new position, each with an integer ID and a translated
 * label, built on EnumWrapper. The two static methods hide the base versions and cast their
 * results to this type, so callers get typed instances.
 */
using WindowsControlLibrary.Base;
using WindowsControlLibrary.Globalization;

namespace WindowsControlLibrary.Belege
{
    public class NeuPositionsTyp : EnumWrapper
    {
        /// <summary>
        /// Private, so the static instances declared below are the only values of this type.
        /// </summary>
        private NeuPositionsTyp(int ID, string Bez) : base(ID, Bez)
        {

        }

        public new static NeuPositionsTyp GetByID(int Val)
        {
            // The as-cast yields null if the base lookup returns something other than a
            // NeuPositionsTyp.
            return EnumWrapper.GetByID(typeof(NeuPositionsTyp), Val) as NeuPositionsTyp;
        }

        public new static NeuPositionsTyp[] GetValues()
        {
            // The as-cast yields null if the returned array's runtime type is not
            // NeuPositionsTyp[].
            return EnumWrapper.GetValues(typeof(NeuPositionsTyp)) as NeuPositionsTyp[];
        }

        /// <summary>
        /// IDs run from 1 to 5, and each label is translated once, when the class is first used.
        /// </summary>
        public static readonly NeuPositionsTyp Artikel = new NeuPositionsTyp(1, Sprachtools.Translate("Artikel"));
        public static readonly NeuPositionsTyp Lieferantenartikel = new NeuPositionsTyp(2, Sprachtools.Translate("Lieferantenartikel"));
        public static readonly NeuPositionsTyp Stückliste = new NeuPositionsTyp(3, Sprachtools.Translate("Stückliste"));
        public static readonly NeuPositionsTyp Text = new NeuPositionsTyp(4, Sprachtools.Translate("Textposition"));
        public static readonly NeuPositionsTyp Beistellung = new NeuPositionsTyp(5, Sprachtools.Translate("Beistellung"));
    }
}
