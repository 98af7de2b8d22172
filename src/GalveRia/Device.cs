/*
 * Extends a button entry with a device type, number, position and an owning store ID. Its XML
 * constructor does not call the base XML constructor; it repeats the base attribute parsing and
 * then reads TYPE, NUMBER, POSITION and STOREID. The copy constructor copies every base field and
 * every device field.
 */
using System;
using System.Xml;

public class Device : ButtonItem
{

	private int dev_type;
	private int dev_number;
	/// <summary>
	/// Stays -1 when no POSITION attribute is read, so an unset position differs from a parsed 0.
	/// </summary>
	private int dev_position = -1;
	private Guid store_id = nullGuid;

	public int DevType { get => dev_type; set => dev_type = value; }
	public int DevNumber { get => dev_number; set => dev_number = value; }
	public int DevPosition { get => dev_position; set => dev_position = value; }
	public Guid StoreID { get => store_id; set => store_id = value; }

	/// <summary>
	/// The parameterless base constructor runs first, so base fields start at their declared
	/// defaults, such as StoreIndex -1, before attributes overwrite them.
	/// </summary>
	public Device(XmlNode node) {
		if (node.Attributes["ID"] != null) ItemID = new Guid(node.Attributes["ID"].Value);
		if (node.Attributes["INDEX"] != null) StoreIndex = Int32.Parse(node.Attributes["INDEX"].Value);
		if (node.Attributes["BTNIMG"] != null) BtnImgName = node.Attributes["BTNIMG"].Value;
		if (node.Attributes["FLEXIMG"] != null) FlexImg = node.Attributes["FLEXIMG"].Value;
		if (node.Attributes["THUMB"] != null) ThumbnailImg = node.Attributes["THUMB"].Value;
		if (node.Attributes["COMMAND"] != null) ItemCommand = Int32.Parse(node.Attributes["COMMAND"].Value);
		if (node.Attributes["COMMANDID"] != null) CommandID = Int32.Parse(node.Attributes["COMMANDID"].Value);
		if (node.Attributes["MENUID"] != null) MenuID = new Guid(node.Attributes["MENUID"].Value);
		// As in the base class, INDEX doubles as MenuIndex when MENUINDEX is absent.
		if (node.Attributes["MENUINDEX"] != null) MenuIndex = Int32.Parse(node.Attributes["MENUINDEX"].Value);
		else if (node.Attributes["INDEX"] != null) MenuIndex = Int32.Parse(node.Attributes["INDEX"].Value);
		if (node.Attributes["TYPE"] != null) DevType = Int32.Parse(node.Attributes["TYPE"].Value);
		if (node.Attributes["NUMBER"] != null) DevNumber = Int32.Parse(node.Attributes["NUMBER"].Value);
		if (node.Attributes["POSITION"] != null) DevPosition = Int32.Parse(node.Attributes["POSITION"].Value);
		// A malformed STOREID throws FormatException like the other Guid attributes; when absent,
		// the field keeps its initial value.
		if (node.Attributes["STOREID"] != null) StoreID = new Guid(node.Attributes["STOREID"].Value);
		ItemName = node.InnerText;
		if (ItemName == null) ItemName = "";

	}


	/// <summary>
	/// Copies each field through its property; ItemName is taken as is, with no empty-string
	/// substitution for null.
	/// </summary>
	public Device(Device device) {

		BtnImgName      = device.BtnImgName;
		FlexImg         = device.FlexImg;
		ThumbnailImg    = device.ThumbnailImg;
		CommandID       = device.CommandID;
		DevNumber       = device.DevNumber;
		DevPosition     = device.DevPosition;
		DevType         = device.DevType;
		ItemCommand     = device.ItemCommand;
		ItemID          = device.ItemID;
		ItemName        = device.ItemName;
		MenuID          = device.MenuID;
		MenuIndex       = device.MenuIndex;
		StoreID         = device.StoreID;
		StoreIndex      = device.StoreIndex;
	}
}
