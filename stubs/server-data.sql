-- 服务器数据字典（stubs/server.py 启动时载入内存 SQLite）
create table view_DataDicGD (ZDname text, name text, mrz text);
insert into view_DataDicGD values ('币种', '美元', '7.10');
insert into view_DataDicGD values ('币种', '欧元', '7.80');
insert into view_DataDicGD values ('币种', '日元', '0.0480');
insert into view_DataDicGD values ('币种', '港币', '0.91');
