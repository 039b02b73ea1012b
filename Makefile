SITE = src

all: src/bin/Biblioteka.dll

src/bin/Biblioteka.dll: src/*.cs
	mkdir -p src/bin
	mcs -target:library -out:$@ -r:System.Configuration -r:System.Data -r:System.Web -r:System.Web.Extensions -r:System.Web.Services -r:Mono.Data.Sqlite src/*.cs

run: all
	[ -f $(SITE)/App_Data/biblioteka.db ] || sqlite3 $(SITE)/App_Data/biblioteka.db < src/App_Data/biblioteka.sql
	fastcgi-mono-server4 /applications=/:$(SITE) /socket=tcp:127.0.0.1:9000 & trap "kill $$!" EXIT INT TERM; nginx -p $(CURDIR)/ -c nginx.conf

test: all
	bash tests/run

.PHONY: all run test
