# Builds the native ri.dll/coredll stand-in and every C# project, runs the tests, starts the programs.
LIB := $(CURDIR)/stubs/ri/bin
export LD_LIBRARY_PATH := $(LIB):$(LD_LIBRARY_PATH)
export MONO_IOMAP := all
RUN := $(if $(DISPLAY),,xvfb-run -a)

.PHONY: all deps native build test run run-pc

all: build

deps:
	apt-get update -qq
	DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete xvfb xauth gcc make libx11-dev

native: $(LIB)/libri.so

$(LIB)/libri.so: stubs/ri/ri.c
	mkdir -p $(LIB)
	gcc -shared -fPIC -Wall -O2 -Wl,-soname,libri.so -o $@ $< -lX11
	ln -sf libri.so $(LIB)/libcoredll.so

build: native
	dotnet build RiDNWrapper.slnx

test: build
	$(RUN) dotnet test RiDNWrapper.slnx --no-build

run: build
	$(RUN) sh stubs/run.sh RiTest/bin/Debug/net48/RiTest.exe

run-pc: build
	$(RUN) sh stubs/run.sh RiTestPC/bin/Debug/net48/RiTestPC.exe
