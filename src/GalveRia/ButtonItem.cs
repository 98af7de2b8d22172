/*
 * Holds the display and command data for one button entry: its name, ID, image names, command
 * numbers, owning menu ID and two positions. An item is built in one of two ways. From an XML
 * node, each attribute is read if present, and missing ones leave the field at its default. From
 * another item, every field is copied across. Both constructors make sure ItemName is never null.
 */
using System;
using System.Xml;

public class ButtonItem
{
    protected string item_name;
    protected Guid item_id;
    protected string btn_img_name = "";
    protected string flex_img = "";
    protected string thumbnail_img = "";
    protected int item_command;
    protected int command_id;
    protected Guid menu_id;
    protected int menu_index;
    /// <summary>
    /// Stays -1 when no INDEX attribute is read, so an unset store position differs from a parsed
    /// 0.
    /// </summary>
    protected int store_index = -1;

    public static Guid nullGuid = new Guid("00000000-0000-0000-0000-000000000000");
    public string ItemName { get => item_name; set => item_name = value; }
    public Guid ItemID { get => item_id; set => item_id = value; }
    public string BtnImgName { get => btn_img_name; set => btn_img_name = value; }
    public string FlexImg { get => flex_img; set => flex_img = value; }
    public string ThumbnailImg { get => thumbnail_img; set => thumbnail_img = value; }
    public int ItemCommand { get => item_command; set => item_command = value; }
    public int CommandID { get => command_id; set => command_id = value; }
    public Guid MenuID { get => menu_id; set => menu_id = value; }
    public int MenuIndex { get => menu_index; set => menu_index = value; }
    public int StoreIndex { get => store_index; set => store_index = value; }

    public ButtonItem() {
    }


    public ButtonItem(ButtonItem item) {

        ItemName = item.ItemName;
        ItemID = item.ItemID;
        BtnImgName = item.BtnImgName;
        FlexImg = item.FlexImg;
        ThumbnailImg = item.ThumbnailImg;
        ItemCommand = item.ItemCommand;
        CommandID = item.CommandID;
        MenuID = item.MenuID;
        StoreIndex = item.StoreIndex;
        MenuIndex = item.MenuIndex;
        // Copying a default-constructed source, whose item_name is never set, would otherwise
        // leave ItemName null here.
        if (ItemName == null) ItemName = "";
    }

    public ButtonItem(XmlNode node) {

        // Every attribute is optional, but a present one must be well formed: new Guid and
        // Int32.Parse throw FormatException on malformed text, and the constructor fails.
        if (node.Attributes["ID"] != null) ItemID = new Guid(node.Attributes["ID"].Value);
        if (node.Attributes["INDEX"] != null) StoreIndex = Int32.Parse(node.Attributes["INDEX"].Value);
        if (node.Attributes["BTNIMG"] != null) BtnImgName = node.Attributes["BTNIMG"].Value;
        if (node.Attributes["FLEXIMG"] != null) FlexImg = node.Attributes["FLEXIMG"].Value;
        if (node.Attributes["THUMB"] != null) ThumbnailImg = node.Attributes["THUMB"].Value;
        if (node.Attributes["COMMAND"] != null) ItemCommand = Int32.Parse(node.Attributes["COMMAND"].Value);
        if (node.Attributes["COMMANDID"] != null) CommandID = Int32.Parse(node.Attributes["COMMANDID"].Value);
        if (node.Attributes["MENUID"] != null) MenuID = new Guid(node.Attributes["MENUID"].Value);
        // MENUINDEX wins when present; otherwise INDEX fills both StoreIndex and MenuIndex, so a
        // node with only INDEX="3" gets 3 for each, while a node with neither leaves MenuIndex at
        // 0.
        if (node.Attributes["MENUINDEX"] != null) MenuIndex = Int32.Parse(node.Attributes["MENUINDEX"].Value);
        else if (node.Attributes["INDEX"] != null) MenuIndex = Int32.Parse(node.Attributes["INDEX"].Value);

        // InnerText joins the text of all descendant nodes, so the name is the node's whole text
        // content.
        ItemName = node.InnerText;
        if (ItemName == null) ItemName = "";
    }


}
