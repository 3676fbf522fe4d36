using CallaTia;
using WindowsControlLibrary.Benutzerverwaltung;

namespace WindowsControlLibrary.Base
{
	/// <summary>
	/// The base form of the newer screens with search panel and tab pages: everything it offers is
	/// the one of FenvitoBaseForm4.
	/// </summary>
	public class FenvitoBaseForm2 : FenvitoBaseForm4
	{
		public FenvitoBaseForm2()
		{
		}

		public FenvitoBaseForm2(LizenzTyp Lizenztyp, string Role) : base(Lizenztyp, Role)
		{
		}

		public FenvitoBaseForm2(LizenzTyp Lizenztyp, Rolle Rolle) : base(Lizenztyp, Rolle)
		{
		}

		public FenvitoBaseForm2(LizenzTyp[] Lizenztypen, string Role) : base(Lizenztypen, Role)
		{
		}

		public FenvitoBaseForm2(LizenzTyp[] Lizenztypen, Rolle Rolle) : base(Lizenztypen, Rolle)
		{
		}

		public FenvitoBaseForm2(User User, LizenzTyp Lizenztyp, string Role) : base(User, Lizenztyp, Role)
		{
		}

		public FenvitoBaseForm2(User User, LizenzTyp Lizenztyp, Rolle Rolle) : base(User, Lizenztyp, Rolle)
		{
		}
	}
}
