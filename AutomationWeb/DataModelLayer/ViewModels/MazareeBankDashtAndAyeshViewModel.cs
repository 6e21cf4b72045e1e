/*
 * Three unrelated flat classes declare the same twenty-eight fields, mostly strings, with no
 * attributes, constructors or inheritance between them.
 * Vm_TblMazareeBankDashtAndAyeshOnKeshtViewModel adds OfficeName and Status, and
 * Vm_TblMazareeBankDashtAndAyeshViewModel adds those two plus tolid. Nothing links the classes, so
 * copying data from one to another has to go field by field. A field that is added or retyped in
 * one class has to be changed by hand in the others.
 */
namespace AutomationWeb.DataModelLayer.ViewModels
{
    /// <summary>
    /// Holds five int ids, two floats and twenty-one strings, and none of them is validated.
    /// </summary>
    public class MazareeBankDashtAndAyeshViewModel
    {
        public int IDMazareeKshtShodeh { get; set; }
        public int IDMazraee { get; set; }
        /// <summary>
        /// The earlier status id is text while IDStatusCurrent is an int, so comparing the two
        /// needs a parse, for example "3" against 3.
        /// </summary>
        public string IDStatusCurrentGhabl { get; set; }
        public string YearStatusCurrentGhabl { get; set; }
        public int IDStatusCurrent { get; set; }
        public string YearStatusCurrent { get; set; }
        public string SystemKesht { get; set; }
        public string NoeeKesht { get; set; }
        public int IDVariteh { get; set; }
        public int IDSen { get; set; }
        /// <summary>
        /// Single-precision floats keep about seven significant digits, so 12.35 is stored as
        /// roughly 12.3500004, and sums over many rows can drift slightly.
        /// </summary>
        public float HektarAsli { get; set; }
        public float HektarKeshtShodeh { get; set; }
        public string YearKesht { get; set; }
        public string YearAyesh { get; set; }
        public string NameBloke { get; set; }
        public string IPS { get; set; }
        public string StatusArazi { get; set; }
        /// <summary>
        /// Every date in these classes is a plain string with no format check, so sorting them as
        /// text puts a part like "9" after "10" unless the numbers are zero-padded.
        /// </summary>
        public string DateStartKesht { get; set; }
        public string DateEndKesht { get; set; }
        public string DateJalasehAyesh { get; set; }
        public string UserID { get; set; }
        public string DateCreate { get; set; }
        public string DateStartAyesh { get; set; }
        public string DateEndAyesh { get; set; }
        public string YearZeraee { get; set; }
        public string NumberMazraee { get; set; }
        public string NameVariteh { get; set; }
        public string NameSen { get; set; }
    }
    /// <summary>
    /// Declares the base fields again instead of inheriting them, so an object of this type can't
    /// be passed where MazareeBankDashtAndAyeshViewModel is expected.
    /// </summary>
    public class Vm_TblMazareeBankDashtAndAyeshOnKeshtViewModel
    {

        public int IDMazareeKshtShodeh { get; set; }
        public int IDMazraee { get; set; }
        public string IDStatusCurrentGhabl { get; set; }
        public string YearStatusCurrentGhabl { get; set; }
        public int IDStatusCurrent { get; set; }
        public string YearStatusCurrent { get; set; }
        public string SystemKesht { get; set; }
        public string NoeeKesht { get; set; }
        public int IDVariteh { get; set; }
        public int IDSen { get; set; }
        public float HektarAsli { get; set; }
        public float HektarKeshtShodeh { get; set; }
        public string YearKesht { get; set; }
        public string YearAyesh { get; set; }
        public string NameBloke { get; set; }
        public string IPS { get; set; }
        public string StatusArazi { get; set; }
        public string DateStartKesht { get; set; }
        public string DateEndKesht { get; set; }
        public string DateJalasehAyesh { get; set; }
        public string UserID { get; set; }
        public string DateCreate { get; set; }
        public string DateStartAyesh { get; set; }
        public string DateEndAyesh { get; set; }
        public string YearZeraee { get; set; }
        public string NumberMazraee { get; set; }
        public string NameVariteh { get; set; }
        public string NameSen { get; set; }
        public string OfficeName { get; set; }
        public string Status { get; set; }
    }
    /// <summary>
    /// The widest of the three classes, with thirty-one properties, all public and settable,
    /// defaulting to zero for numbers and null for strings.
    /// </summary>
    public class Vm_TblMazareeBankDashtAndAyeshViewModel
    {

        public int IDMazareeKshtShodeh { get; set; }
        public int IDMazraee { get; set; }
        public string IDStatusCurrentGhabl { get; set; }
        public string YearStatusCurrentGhabl { get; set; }
        public int IDStatusCurrent { get; set; }
        public string YearStatusCurrent { get; set; }
        public string SystemKesht { get; set; }
        public string NoeeKesht { get; set; }
        public int IDVariteh { get; set; }
        public int IDSen { get; set; }
        public float HektarAsli { get; set; }
        public float HektarKeshtShodeh { get; set; }
        public string YearKesht { get; set; }
        public string YearAyesh { get; set; }
        public string NameBloke { get; set; }
        public string IPS { get; set; }
        public string StatusArazi { get; set; }
        public string DateStartKesht { get; set; }
        public string DateEndKesht { get; set; }
        public string DateJalasehAyesh { get; set; }
        public string UserID { get; set; }
        public string DateCreate { get; set; }
        public string DateStartAyesh { get; set; }
        public string DateEndAyesh { get; set; }
        public string YearZeraee { get; set; }
        public string NumberMazraee { get; set; }
        public string NameVariteh { get; set; }
        public string NameSen { get; set; }
        public string OfficeName { get; set; }
        public string tolid { get; set; }
        public string Status { get; set; }
    }
}
