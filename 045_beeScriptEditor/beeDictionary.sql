-- Schema of beeDictionary.sqlite, the dictionary of script words that the script editor (045)
-- and the dictionary panel (013) read from CommonApplicationData/PrinoTec.it/brameDor/.
-- Its rows (the words, tooltips, descriptions and snippets of the script language) are not in the source.
CREATE TABLE IF NOT EXISTS tbl_dictionary (
    id_dictionary INTEGER PRIMARY KEY,
    category_id TEXT NOT NULL,              -- name of the word's category, e.g. 'Price Vector'
    objname TEXT NOT NULL,                  -- the word as written in a script
    imageindex INTEGER NOT NULL DEFAULT 0,  -- image of the autocomplete menu
    menutext TEXT NOT NULL,
    objname_for_tooltip TEXT NOT NULL,      -- key of its tooltip text and code snippets
    tooltiptitle TEXT NOT NULL DEFAULT '',
    idioma_withparameters TEXT NOT NULL DEFAULT ''
);
CREATE TABLE IF NOT EXISTS tbl_tooltiptext (
    objname TEXT NOT NULL,                  -- objname_for_tooltip of tbl_dictionary
    tooltiptext TEXT NOT NULL,
    lingua_enumnum INTEGER NOT NULL         -- torleDexScriptEditor.Lingua
);
CREATE TABLE IF NOT EXISTS tbl_codesnippets (
    id_codesnippet TEXT NOT NULL,
    name TEXT NOT NULL,
    codesnippettext TEXT NOT NULL,
    description TEXT NOT NULL DEFAULT '',
    objname_for_tooltip TEXT NOT NULL
);
CREATE VIEW IF NOT EXISTS vw_dictionary AS
    SELECT id_dictionary, category_id, objname, imageindex, menutext, objname_for_tooltip, tooltiptitle, idioma_withparameters
    FROM tbl_dictionary;
CREATE VIEW IF NOT EXISTS vw_tooltiptext AS
    SELECT objname, tooltiptext, lingua_enumnum FROM tbl_tooltiptext;
-- Read by the dictionary panel (013): its categories and entries, their descriptions and snippets.
CREATE TABLE IF NOT EXISTS idiomas (
    idioma TEXT NOT NULL,                   -- the entry's name
    texto TEXT NOT NULL,                    -- its tooltip name
    id_addchar TEXT NOT NULL DEFAULT '',
    imageindex INTEGER NOT NULL DEFAULT 0,
    idioma_withparameters TEXT NOT NULL DEFAULT '',
    categoria TEXT NOT NULL,                -- the category it is listed under
    datetext TEXT NOT NULL DEFAULT CURRENT_TIMESTAMP
);
CREATE TABLE IF NOT EXISTS Objs (
    omID TEXT NOT NULL,                     -- the entry's name
    omIdioma TEXT NOT NULL,                 -- its tooltip name
    omCategoryName TEXT,
    omCategoryImageIndex INTEGER NOT NULL DEFAULT 0,
    omSnippet TEXT                          -- the name with its parameters
);
CREATE TABLE IF NOT EXISTS tbl_beeFS_Object_description_link (
    Obj_name_link TEXT NOT NULL,            -- tooltip name of the entry
    lingua INTEGER NOT NULL,                -- beeDictionary.Lingua
    description TEXT NOT NULL
);
CREATE TABLE IF NOT EXISTS tbl_beeFS_Object_codesnippet (
    id_codesnippet INTEGER PRIMARY KEY,
    name TEXT NOT NULL,
    codesnippettext TEXT NOT NULL,
    description TEXT NOT NULL DEFAULT '',
    objname_for_tooltip TEXT
);
CREATE TABLE IF NOT EXISTS codesnippet (
    id_codesnippet INTEGER PRIMARY KEY,
    name TEXT NOT NULL,
    codesnippettext TEXT NOT NULL,
    description TEXT NOT NULL DEFAULT '',
    objname_for_tooltip TEXT,
    type_appliance TEXT NOT NULL            -- 'Ufn' for user function snippets
);
